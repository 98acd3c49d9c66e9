/*
 * A collapsible group of three checkboxes, for searching online, offline and in pk2, backed by one
 * SearchSource object. Each checkbox subclass writes its new state into that shared object and
 * then notifies the changed listener, unless duringFill is set. setSelectedSearchSources and
 * addToForm push the SearchSource values back onto the boxes with duringFill raised, so those
 * programmatic updates are not reported as user changes.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.util.notification;
using shared.valderen.lang;
using pelvabex.track.tour.searchtypes;

namespace pelvabex.track.tour.ui {
    public class TourSourceChoice : CollapsibleItemGroup {
        /// <summary>
        /// Read by the checkbox callbacks: while true they still update searchSource but skip the
        /// listener.
        /// </summary>
        public bool duringFill;
        public CheckBoxItem searchOnlineCheckBox;
        public CheckBoxItem searchOfflineCheckBox;
        public CheckBoxItem searchPk2CheckBox;
        public IChangedListener<object> changedListener;
        /// <summary>
        /// The object returned by getSelectedSearchSources is this instance, not a copy. A request
        /// that took it changes with later clicks, until setSelectedSearchSources replaces it.
        /// </summary>
        public SearchSource searchSource;

        public TourSourceChoice(IChangedListener<object> changedListener) : base(StringTable.mSoundsSource, new javax.microedition.lcdui.Item[0]) {
            this.changedListener = changedListener;
            this.searchSource = new SearchSource();
            this.fill();
        }

        /// <summary>
        /// Returns the live instance; clone it if a fixed snapshot is needed.
        /// </summary>
        public virtual SearchSource getSelectedSearchSources() {
            return this.searchSource;
        }

        /// <summary>
        /// Adopts the given instance itself, so later clicks modify the caller's object. A null
        /// argument leaves the boxes unchanged.
        /// </summary>
        public virtual void setSelectedSearchSources(SearchSource searchSource) {
            this.searchSource = searchSource;
            this.duringFill = true;
            this.updateCheckboxStates();
            this.duringFill = false;
        }

        /// <summary>
        /// The null checks cover a missing source and boxes not yet created. fill runs in the
        /// constructor, so after construction only the source can be null.
        /// </summary>
        public virtual void updateCheckboxStates() {
            if (this.searchSource != null) {
                if (this.searchOnlineCheckBox != null) {
                    this.searchOnlineCheckBox.setSelectedIndex(this.searchSource.isSearchOnline());
                }
                if (this.searchOfflineCheckBox != null) {
                    this.searchOfflineCheckBox.setSelectedIndex(this.searchSource.isSearchOffline());
                }
                if (this.searchPk2CheckBox != null) {
                    this.searchPk2CheckBox.setSelectedIndex(this.searchSource.isSearchPk2());
                }
            }
        }

        /// <summary>
        /// The base adds the group to the form, and the boxes are then refreshed because
        /// searchSource may have been replaced since construction.
        /// </summary>
        public override void addToForm(FormLegacy form) {
            base.addToForm(form);
            this.duringFill = true;
            this.updateCheckboxStates();
            this.duringFill = false;
        }

        /// <summary>
        /// Creates the boxes in display order online, offline, pk2, with duringFill raised while
        /// they are built and appended.
        /// </summary>
        public virtual void fill() {
            this.duringFill = true;
            this.searchOnlineCheckBox = new TourSourceChoice.SearchOnlineCheckBox(StringTable.mCmdSucheOnline, this);
            this.append(this.searchOnlineCheckBox);
            this.searchOfflineCheckBox = new TourSourceChoice.SearchOfflineCheckBox(StringTable.mCmdSucheLokal, this);
            this.append(this.searchOfflineCheckBox);
            this.searchPk2CheckBox = new TourSourceChoice.SearchPk2CheckBox(StringTable.mCmdSuchePk2, this);
            this.append(this.searchPk2CheckBox);
            this.duringFill = false;
        }

        /// <summary>
        /// Its three constructors mirror CheckBoxItem's and each stores the owning group.
        /// </summary>
        public class SearchOnlineCheckBox : CheckBoxItem {
            private TourSourceChoice This_xx_TourSourceChoice_0;
            
            public SearchOnlineCheckBox(string p0, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public SearchOnlineCheckBox(string p0, Object p1, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0, p1) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public SearchOnlineCheckBox(string p0, Object p1, bool p2, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0, p1, p2) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            /// <summary>
            /// searchSource is updated before notifying, so a listener that rebuilds the request
            /// through getSelectedSearchSources already sees the new flag.
            /// </summary>
            public override void onSelectedChanged() {
                this.This_xx_TourSourceChoice_0.searchSource.setSearchOnline(this.isSelected());
                if (this.This_xx_TourSourceChoice_0.changedListener != null && !this.This_xx_TourSourceChoice_0.duringFill) {
                    this.This_xx_TourSourceChoice_0.changedListener.OnChanged(null);
                }
            }
        }

        /// <summary>
        /// Same pattern as SearchOnlineCheckBox, for the offline flag.
        /// </summary>
        public class SearchOfflineCheckBox : CheckBoxItem {
            private TourSourceChoice This_xx_TourSourceChoice_0;
            
            public SearchOfflineCheckBox(string p0, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public SearchOfflineCheckBox(string p0, Object p1, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0, p1) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public SearchOfflineCheckBox(string p0, Object p1, bool p2, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0, p1, p2) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public override void onSelectedChanged() {
                this.This_xx_TourSourceChoice_0.searchSource.setSearchOffline(this.isSelected());
                if (this.This_xx_TourSourceChoice_0.changedListener != null && !this.This_xx_TourSourceChoice_0.duringFill) {
                    this.This_xx_TourSourceChoice_0.changedListener.OnChanged(null);
                }
            }
        }

        /// <summary>
        /// Same pattern as SearchOnlineCheckBox, for the pk2 flag.
        /// </summary>
        public class SearchPk2CheckBox : CheckBoxItem {
            private TourSourceChoice This_xx_TourSourceChoice_0;
            
            public SearchPk2CheckBox(string p0, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public SearchPk2CheckBox(string p0, Object p1, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0, p1) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public SearchPk2CheckBox(string p0, Object p1, bool p2, TourSourceChoice This_xx_TourSourceChoice_0) : base(p0, p1, p2) {
                this.This_xx_TourSourceChoice_0 = This_xx_TourSourceChoice_0;
            }
            
            public override void onSelectedChanged() {
                this.This_xx_TourSourceChoice_0.searchSource.setSearchPk2(this.isSelected());
                if (this.This_xx_TourSourceChoice_0.changedListener != null && !this.This_xx_TourSourceChoice_0.duringFill) {
                    this.This_xx_TourSourceChoice_0.changedListener.OnChanged(null);
                }
            }
        }
    }
}
