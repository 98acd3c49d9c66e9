/*
 * A collapsible group of combo boxes for distance, duration, difficulty and, optionally, sort. It
 * reads the selections into a TrackSearchRequest and writes them back from one. Every combo
 * reports state changes to this group. The group forwards a change to its listener only while
 * duringFill is false, so selections set in the constructor or in applySettings are not reported.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.track.tour.searchtypes;
using shared.valderen.util;
using shared.valderen.util.notification;
using pelvabex.track.tour;

namespace pelvabex.track.tour.ui {
    public class TourFilterChoice : CollapsibleItemGroup, ItemStateListener {
        /// <summary>
        /// True while code itself sets selections; itemStateChanged then stays silent.
        /// </summary>
        public bool duringFill;
        public IChangedListener<object> changedListener;
        public ComboBoxItem distanceChoice;
        public ComboBoxItem durationChoice;
        public ComboBoxItem difficultyChoice;
        public ComboBoxItem sortChoice;

        /// <summary>
        /// The group title depends on addSorting. Only distance gets an explicit initial selection
        /// (DEFAULT); the other combos keep whatever the combo selects by default.
        /// </summary>
        public TourFilterChoice(bool addSorting, IChangedListener<object> changedListener) : base(addSorting ? StringTable.mToursearch_FilterSort : StringTable.mToursearch_Filter, new javax.microedition.lcdui.Item[0]) {
            this.duringFill = true;
            this.changedListener = changedListener;
            this.distanceChoice = this.createFor<SearchDistance>(StringTable.mAroundCircle, SearchDistance.all);
            this.distanceChoice.setSelectedObject(SearchDistance.DEFAULT);
            this.durationChoice = this.createFor<SearchDuration>(StringTable.mTrackStatistic_Duration, SearchDuration.all);
            this.difficultyChoice = this.createFor<SearchDifficulty>(StringTable.mDifficulty, SearchDifficulty.all);
            if (addSorting) {
                this.sortChoice = this.createFor<SearchSort>(StringTable.mSortAbout, SearchSort.all);
            }
            this.duringFill = false;
        }

        /// <summary>
        /// The casts rely on each combo holding only the values added by createFor. Without a sort
        /// combo, ret.mSearchSort is left as it was.
        /// </summary>
        public virtual void getSettings(TrackSearchRequest ret) {
            ret.mSearchDistance = (SearchDistance)this.distanceChoice.getSelectedObject();
            ret.mSearchDuration = (SearchDuration)this.durationChoice.getSelectedObject();
            ret.mSearchDifficulty = (SearchDifficulty)this.difficultyChoice.getSelectedObject();
            if (this.sortChoice != null) {
                ret.mSearchSort = (SearchSort)this.sortChoice.getSelectedObject();
            }
        }

        /// <summary>
        /// duringFill brackets the updates so that change events raised by setSelectedObject do not
        /// reach the listener.
        /// </summary>
        public virtual void applySettings(TrackSearchRequest request) {
            this.duringFill = true;
            this.distanceChoice.setSelectedObject(request.mSearchDistance);
            this.durationChoice.setSelectedObject(request.mSearchDuration);
            this.difficultyChoice.setSelectedObject(request.mSearchDifficulty);
            if (this.sortChoice != null) {
                this.sortChoice.setSelectedObject(request.mSearchSort);
            }
            this.duringFill = false;
        }

        /// <summary>
        /// Adds values in their vector order, registers this group as the listener and appends the
        /// combo. Call order therefore sets display order.
        /// </summary>
        public virtual ComboBoxItem createFor<T>(String title, IVectorNsRead<T> values) where T : class{ 
            ComboBoxItem comboBoxItem = new ComboBoxItem(title);
            foreach (T aT in values){
                comboBoxItem.addItem(aT);
            }
            comboBoxItem.setItemStateListener(this);
            append(comboBoxItem);
            return comboBoxItem;
        }

        /// <summary>
        /// Passes null as the new value, so the listener must read the current state itself.
        /// </summary>
        public virtual void itemStateChanged(Item item) {
            if (this.changedListener != null && !this.duringFill) {
                this.changedListener.OnChanged(null);
            }
        }
    }
}
