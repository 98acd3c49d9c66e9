/*
 * Single hidden-or-not query; ISubMenu.updateHiddenChecks is the call to make when this answer may
 * change.
 */
namespace shared.valderen.mainmenu {
    public interface IHiddenChecker {

        bool isHidden();
    }
}
