/*
 * Contract for registering atlas modifiers by type, applying them to an atlas, and exposing
 * notification of atlas changes.
 */
namespace pelvabex.apps.common {
public interface IMapAtlasManager
{

  void addAtlasModifier(pelvabex.map.MapAtlasModifierBase modifier);



  void removeAtlasModifier(java.lang.Class modifierType);



  void applyModifiers(pelvabex.map.descriptor.MapAtlas atlas);



  shared.valderen.util.notification.INotificationManager<pelvabex.map.descriptor.MapAtlas> getAtlasChangeManager();
}
}
