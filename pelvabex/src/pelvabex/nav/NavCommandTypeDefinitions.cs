/*
 * Creates the shared set of navigation command types. Each type gets a key string, a localized
 * name and description from StringTable, a nav arrow icon name, and a turn sound from
 * SoundManager.me. Right-hand turns also get their left-hand counterpart as the last argument.
 * init must run before any static field is read, since they stay null until then. The combo box
 * and the quick-add list compare against None by reference.
 */
using java.util;
using pelvabex.util;
using pelvabex.sound;
using pelvabex.nav;

namespace pelvabex.nav
{
  public class NavCommandTypeDefinitions

    : java.lang.ObjectJava
  {
      new public static shared.valderen.nav.NavCommandType None;
      new public static shared.valderen.nav.NavCommandType TurnLeft;
      new public static shared.valderen.nav.NavCommandType TurnRight;
      new public static shared.valderen.nav.NavCommandType TurnLeft1;
      new public static shared.valderen.nav.NavCommandType TurnLeft2;
      new public static shared.valderen.nav.NavCommandType TurnRight1;
      new public static shared.valderen.nav.NavCommandType TurnRight2;
      new public static shared.valderen.nav.NavCommandType TurnSlightLeft;
      new public static shared.valderen.nav.NavCommandType TurnSlightRight;
      new public static shared.valderen.nav.NavCommandType TurnSharpLeft;
      new public static shared.valderen.nav.NavCommandType TurnSharpRight;
      /// <summary>
      /// The None check makes later calls return at once, so repeated calls keep the same
      /// instances, which the reference comparisons elsewhere depend on. Every sound argument
      /// dereferences SoundManager.me, so that must already be set.
      /// </summary>
      new public static void init()
      {
          if (None != null)
              return;

          None = new shared.valderen.nav.NavCommandType("#none", shared.valderen.lang.StringTable.mNavNo, shared.valderen.lang.StringTable.mNavNo_Desc, "info_black.svg", null, null);
          // Left-hand types are built before their right-hand partners because each right-hand
          // constructor call reads the left field; in the other order it would pass null.
          TurnLeft = new shared.valderen.nav.NavCommandType("#left", shared.valderen.lang.StringTable.mNavTurnLeft, shared.valderen.lang.StringTable.mNavTurnLeft_Desc, "arrow_ll_g.svg", SoundManager.me.NavTurnLeft, null);
          TurnRight = new shared.valderen.nav.NavCommandType("#right", shared.valderen.lang.StringTable.mNavTurnRight, shared.valderen.lang.StringTable.mNavTurnRight_Desc, "arrow_g_rr.svg", SoundManager.me.NavTurnRight, TurnLeft);
          TurnLeft1 = new shared.valderen.nav.NavCommandType("#left1", shared.valderen.lang.StringTable.mNavTurnLeft1, shared.valderen.lang.StringTable.mNavTurnLeft1_Desc, "arrow_ll_l_g.svg", SoundManager.me.NavTurnLeft1, null);
          TurnLeft2 = new shared.valderen.nav.NavCommandType("#left2", shared.valderen.lang.StringTable.mNavTurnLeft2, shared.valderen.lang.StringTable.mNavTurnLeft2_Desc, "arrow_l_ll_g.svg", SoundManager.me.NavTurnLeft2, null);
          // Pairs TurnRight1 with TurnLeft1; TurnRight2 pairs with TurnLeft2 in the
          // same way.
          TurnRight1 = new shared.valderen.nav.NavCommandType("#right1", shared.valderen.lang.StringTable.mNavTurnRight1, shared.valderen.lang.StringTable.mNavTurnRight1_Desc, "arrow_g_r_rr.svg", SoundManager.me.NavTurnRight1, TurnLeft1);
          TurnRight2 = new shared.valderen.nav.NavCommandType("#right2", shared.valderen.lang.StringTable.mNavTurnRight2, shared.valderen.lang.StringTable.mNavTurnRight2_Desc, "arrow_g_rr_r.svg", SoundManager.me.NavTurnRight2, TurnLeft2);
          // Slight and sharp turns reuse the plain NavTurnLeft and NavTurnRight sounds and differ
          // only in text and icon.
          TurnSlightLeft = new shared.valderen.nav.NavCommandType("#slightleft", shared.valderen.lang.StringTable.mNavTurnSlightLeft, shared.valderen.lang.StringTable.mNavTurnSlightLeft_Desc, "arrow_slight_left.svg", SoundManager.me.NavTurnLeft, null);
          TurnSlightRight = new shared.valderen.nav.NavCommandType("#slightright", shared.valderen.lang.StringTable.mNavTurnSlightRight, shared.valderen.lang.StringTable.mNavTurnSlightRight_Desc, "arrow_slight_right.svg", SoundManager.me.NavTurnRight, TurnSlightLeft);
          TurnSharpLeft = new shared.valderen.nav.NavCommandType("#sharpleft", shared.valderen.lang.StringTable.mNavTurnSharpLeft, shared.valderen.lang.StringTable.mNavTurnSharpLeft_Desc, "arrow_sharp_left.svg", SoundManager.me.NavTurnLeft, null);
          TurnSharpRight = new shared.valderen.nav.NavCommandType("#sharpright", shared.valderen.lang.StringTable.mNavTurnSharpRight, shared.valderen.lang.StringTable.mNavTurnSharpRight_Desc, "arrow_sharp_right.svg", SoundManager.me.NavTurnRight, TurnSharpLeft);
      }

  }

}
