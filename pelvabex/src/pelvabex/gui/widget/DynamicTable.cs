/*
 * DynamicTable satisfies IWidget without behaviour of its own: adding, finding and removing items
 * do nothing, the widget hooks are empty, and the queries return fixed values. TableItem is the
 * one part that keeps state, an enlargement flag and a priority, and its compareTo orders items by
 * priority alone. initSize passes straight on to layout, so sizing has an effect only in a
 * subclass that overrides layout.
 */
using System;
using valderen.json;
using valderen.microedition.lcdui;
using pelvabex.util;
using pelvabex.io;
using java.lang;
using java.io;
using javax.microedition.lcdui;
using javax.microedition;
using shared.valderen.microedition.lcdui;
using Exception = System.Exception;
using Math = System.Math;
using String = System.String;
using StringBuffer = java.lang.StringBuffer;

namespace pelvabex.gui.widget {
    public class DynamicTable : IWidget {
        
        /// <summary>
        /// Both constructors ignore their arguments and setText stores nothing; only enlargement
        /// and priority are kept.
        /// </summary>
        public class TableItem {
            public bool mEnlargement;
            /// <summary>
            /// Starts at 1 for every item; compareTo compares this value and nothing else.
            /// </summary>
            public int mPriority = 1;
            
            public TableItem(String icon, String desc) {

            }
            
            public TableItem(Image img, String desc) {

            }
            
            public void setText(String txt) {
                
            }
            
            public virtual void openOptions() {
                
            }
            
            public virtual void setEnlargement(bool en) {
                // The flag is stored but not read anywhere in this class.
                mEnlargement = en;
            }
            
            public virtual void setPriority(int priority) {
                mPriority = priority;
            }

            /// <summary>
            /// Sorts higher priority first: returns 1 when the other item ranks higher. A null
            /// argument also returns 1.
            /// </summary>
            public int compareTo(TableItem i) {
                if (i != null) {
                    if (i.mPriority == mPriority)
                        return 0;
                    if (i.mPriority > mPriority)
                        return 1;
                    if (i.mPriority < mPriority)
                        return -1;
                }
                // The three checks above cover every pair of ints, so this return is reached only
                // when the argument is null.
                return 1;
            }
            
            public virtual void layoutParams() {
                
            }
        }
        
        public DynamicTable(String title) {
        }
        
        /// <summary>
        /// The item is not kept, so hasItem stays false for it.
        /// </summary>
        public void addItem(TableItem item) {
            
        }
        
        public bool hasItem(TableItem item) {
            // Always false, even right after addItem with the same item.
            return false;
        }
        
        public void removeItems() {
        }
        
        /// <summary>
        /// The size arguments are ignored; this only triggers layout.
        /// </summary>
        public void initSize(int w, int h) {
            layout();
        }
        
        /// <summary>
        /// Virtual and empty; initSize relies on an override here to do any work.
        /// </summary>
        public virtual void layout() {
            
        }

        public void addWidget() {
        }

        public void showWidget() {
        }

        public void hideWidget() {
        }

        /// <summary>
        /// Always displayable and always id 0, whatever the table holds.
        /// </summary>
        public bool isDisplayable() {
            return true;
        }

        public int getID() {
            return 0;
        }

        public virtual int getPreferredPosition() {
            return -1;
        }

        public void onWidgetStatusChanged(WidgetStatus newStatus) {
        }

        public void addAsCurrentWidget() {
            // addWidget is empty, so this call has no effect.
            addWidget();
        }

        public String getWidgetId() {
            // The id is fixed at 0, so this always yields "0".
            return getID().ToString();
        }

        public void onSearchTxt(String txt) {
        }

        public Displayable getDisplayable() {
            // No Displayable backs this widget, so callers receive null.
            return null;
        }

        public int getVisibleMode() {
            return 0;
        }

        public void showKeyboard(bool show) {
        }

        public virtual String getIconName() {
            return null;
        }

        public virtual bool onMenu() {
            return false;
        }
	}
}
