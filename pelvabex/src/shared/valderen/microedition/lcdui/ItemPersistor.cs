/*
 * Saves the state of a group of form controls as one string under a property name, and restores it
 * later. storeStateInProperty builds the string with extractState, and loadStateFromProperty reads
 * it back and passes it to applyState; both log any exception and do not rethrow it. Each control
 * gets a fresh state manager from createStateManager, chosen by its runtime type: choice groups
 * and text fields are handled, and any other type throws. Parts are joined with '@', so both sides
 * must pass the same controls in the same order.
 */
using System;
using shared.valderen.util;

namespace shared.valderen.microedition.lcdui
{
    
    public class ItemPersistor : java.lang.ObjectJava
    {
        public const char MultiStateSeparator = '@';

        /// <summary>
        /// Returns true only when a non-empty stored string was found and applied without throwing.
        /// A missing or empty property leaves the controls untouched and returns false. Any
        /// exception also returns false, and it may come after some controls were already set.
        /// </summary>
        public static bool loadStateFromProperty(string propertyName, object[] controls)
        {
            try
            {
                string text = global::valderen.util.LibMain.getContext().getPropertyManager().getProperty(propertyName);
                if (text != null && text.Length > 0)
                {
                    applyState(controls, text);
                    return true;
                }
            }
            catch (Exception ex)
            {
                shared.valderen.util.Log.logErrorNoUi("#loadState(" + propertyName + ")", ex);
            }
            return false;
        }

        /// <summary>
        /// An exception while extracting, such as the one for an unsupported control type, is
        /// logged and setProperty is then not called.
        /// </summary>
        public static void storeStateInProperty(string propertyName, object[] controls)
        {
            try
            {
                string state = extractState(controls);
                global::valderen.util.LibMain.getContext().getPropertyManager().setProperty(propertyName, state);
            }
            catch (Exception ex)
            {
                shared.valderen.util.Log.logErrorNoUi("#storeState(" + propertyName + ")", ex);
            }
        }

        /// <summary>
        /// The parts follow the order of the controls array, and that order must match the one used
        /// when restoring. Every part after the first is preceded by a separator, so {"", "x"}
        /// gives "@x".
        /// </summary>
        public static string extractState(object[] controls)
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            for (int i = 0; i < controls.Length; i++)
            {
                if (i > 0)
                {
                    stringBuffer.append(MultiStateSeparator);
                }
                // A new manager is created for every control on every call; the managers hold no
                // fields, so nothing carries over between calls.
                stringBuffer.append(createStateManager(controls[i]).extractState(controls[i]));
            }
            return stringBuffer.ToString();
        }

        /// <summary>
        /// Parts beyond the number of controls are ignored; if the string has fewer parts than
        /// there are controls, the trailing controls keep their current state.
        /// </summary>
        public static void applyState(object[] controls, string state)
        {
            string[] array = StringHelper.split(state, MultiStateSeparator, controls.Length);
            for (int i = 0; i < array.Length; i++)
            {
                if (i < controls.Length)
                {
                    createStateManager(controls[i]).applyState(controls[i], array[i]);
                }
            }
        }

        /// <summary>
        /// The type checks run in order, ChoiceGroup first. A null control fails both checks and
        /// reaches the throw line, where GetType raises a NullReferenceException.
        /// </summary>
        public static ItemPersistor.IItemStateManager createStateManager(object control)
        {
            if (control is javax.microedition.lcdui.ChoiceGroup)
            {
                return new ItemPersistor.ChoiceGroupStateManager();
            }
            else if (control is javax.microedition.lcdui.TextField)
            {
                return new ItemPersistor.TextFieldStateManager();
            }
            throw new java.lang.RuntimeException("#Could not create IItemStateManager for \"" + control.GetType().FullName + "\"!");
        }

        
        /// <summary>
        /// A choice group with one entry is treated as a checkbox and stored as "true" or "false".
        /// Otherwise the text of the selected entry is stored, so entries A, B, C with B selected
        /// give "B", and an empty string is stored when nothing is selected.
        /// </summary>
        public class ChoiceGroupStateManager : java.lang.ObjectJava, ItemPersistor.IItemStateManager
        {
            public virtual string extractState(object item)
            {
                javax.microedition.lcdui.ChoiceGroup choiceGroup = (javax.microedition.lcdui.ChoiceGroup)item;
                if (choiceGroup.size() == 1)
                {
                    if (!choiceGroup.isSelected(0))
                    {
                        return "false";
                    }
                    return "true";
                }
                else
                {
                    int selectedIndex = choiceGroup.getSelectedIndex();
                    if (selectedIndex >= 0)
                    {
                        return choiceGroup.getString(selectedIndex);
                    }
                }
                return "";
            }

            public virtual void applyState(object item, string state)
            {
                javax.microedition.lcdui.ChoiceGroup choiceGroup = (javax.microedition.lcdui.ChoiceGroup)item;
                if (choiceGroup.size() == 1)
                {
                    // Only the exact, case-sensitive string "true" checks the single entry; any
                    // other part, including an empty one, unchecks it.
                    choiceGroup.setSelectedIndex(0, state.Equals("true"));
                    return;
                }
                // The stored part is the entry's text, so it is turned back into an index through
                // ChoiceGroupUtility. The index is used only when it lies in 0..size-1; otherwise
                // the current selection stays as it is.
                int indexFromString = ChoiceGroupUtility.getIndexFromString(choiceGroup, state);
                if (indexFromString >= 0 && indexFromString < choiceGroup.size())
                {
                    choiceGroup.setSelectedIndex(indexFromString, true);
                }
            }
        }

        /// <summary>
        /// Stores the field's text unchanged and writes the part straight back on restore.
        /// </summary>
        public class TextFieldStateManager : java.lang.ObjectJava, ItemPersistor.IItemStateManager
        {
            public virtual string extractState(object item)
            {
                return ((javax.microedition.lcdui.TextField)item).getString();
            }

            public virtual void applyState(object item, string state)
            {
                ((javax.microedition.lcdui.TextField)item).setString(state);
            }
        }

        /// <summary>
        /// Contract for one control type: extractState produces the part string, and applyState
        /// accepts that same string back.
        /// </summary>
        public interface IItemStateManager
        {
            string extractState(object item);
            void applyState(object item, string state);
        }
        
    }
}
