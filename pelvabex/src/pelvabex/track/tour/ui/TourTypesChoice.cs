/*
 * Builds a collapsible group of check boxes, one per TourType returned by TourType.getTypes(ext),
 * and reports which types are ticked. The title shows the number of selected boxes out of all
 * boxes. fill and setSelectedTypes set the shared flag duringFill while they change boxes, so no
 * listener call or title update happens per box; each refreshes the title once at the end. User
 * toggles go through TourTypeCheckBox, which notifies the listener and then refreshes the title.
 */
namespace pelvabex.track.tour.ui {
    public class TourTypesChoice : shared.valderen.microedition.lcdui.CollapsibleItemGroup {
        /// <summary>
        /// True while boxes are being created or set by code; TourTypeCheckBox checks it to tell
        /// program changes from user changes.
        /// </summary>
        public bool duringFill;

        public shared.valderen.util.VectorNS<shared.valderen.microedition.lcdui.CheckBoxItem> typeCheckBoxes;

        public shared.valderen.util.notification.IChangedListener<object> changedListener;

        /// <summary>
        /// Chooses the basic or the extended type list and title.
        /// </summary>
        public bool ext;

        private void initMembers() {
            {
                typeCheckBoxes = new shared.valderen.util.VectorNS<shared.valderen.microedition.lcdui.CheckBoxItem>();
            }
        }

        public TourTypesChoice(bool ext, shared.valderen.util.notification.IChangedListener<object> changedListener) : base(getTitel(ext), new javax.microedition.lcdui.Item[0]) {
            // initMembers must run before fill because fill adds to typeCheckBoxes. ext must be
            // assigned before fill because updateTitel reads the field.
            initMembers();
            this.ext = ext;
            this.changedListener = changedListener;
            fill(ext);
        }

        public virtual shared.valderen.util.VectorNS<shared.valderen.track.tour.searchtypes.TourType>
                    getSelectedTypes() {
            shared.valderen.util.VectorNS<shared.valderen.track.tour.searchtypes.TourType> selectedTypes =
                    new shared.valderen.util.VectorNS<shared.valderen.track.tour.searchtypes.TourType>();
            // The order follows the boxes, which is the order of TourType.getTypes. Each box's
            // mTag holds its TourType.
            foreach(shared.valderen.microedition.lcdui.CheckBoxItem typeCheckBox in typeCheckBoxes) {
                if(typeCheckBox.isSelected()) {
                    selectedTypes.add((shared.valderen.track.tour.searchtypes.TourType) typeCheckBox
                        .mTag);
                }
            }
            return selectedTypes;
        }

        public virtual void setSelectedTypes(shared.valderen.util.VectorNS<shared.valderen.track.tour
            .searchtypes.TourType> types) {
            duringFill = true;
            foreach(shared.valderen.microedition.lcdui.CheckBoxItem typeCheckBox in typeCheckBoxes) {
                shared.valderen.track.tour.searchtypes.TourType type =
                        (shared.valderen.track.tour.searchtypes.TourType) typeCheckBox.mTag;
                // A null list clears every box. Shown types missing from the list are unticked,
                // and listed types without a box are ignored.
                typeCheckBox.setSelectedIndex((types != null) && types.indexOf(type) >= 0);
            }
            duringFill = false;
            updateTitel();
        }

        /// <summary>
        /// Appends one box per type to both typeCheckBoxes and the group, tagging each box with its
        /// type.
        /// </summary>
        public virtual void fill(bool ext) {
            duringFill = true;
            foreach(shared.valderen.track.tour.searchtypes.TourType type in shared.valderen.track.tour
                .searchtypes.TourType.getTypes(ext)) {
                shared.valderen.microedition.lcdui.CheckBoxItem checkBox = new
                        TourTypesChoice.TourTypeCheckBox(type.ToString(), this);
                checkBox.mTag = type;
                typeCheckBoxes.add(checkBox);
                append(checkBox);
            }
            duringFill = false;
            updateTitel();
        }

        public virtual void updateTitel() {
            shared.valderen.util.VectorNS<shared.valderen.track.tour.searchtypes.TourType> types =
                    getSelectedTypes();
            var titel = getTitel(ext);
            var titelNum = java.lang.StringJava.valueOf(types.size());
            // Example: 2 of 7 boxes ticked gives the base title followed by " (2/7)".
            setTitel(titel + " (" + titelNum + "/" + typeCheckBoxes.size() + ")");
        }

        public static string getTitel(bool ext) {
            if(!ext) {
                return shared.valderen.lang.StringTable.mSportsType;
            }
            return shared.valderen.lang.StringTable.mSportsTypeMore;
        }

        public class TourTypeCheckBox : shared.valderen.microedition.lcdui.CheckBoxItem {
            private TourTypesChoice owner;
            public TourTypeCheckBox(string p0, TourTypesChoice owner): base(p0) { this.owner = owner; }

            public TourTypeCheckBox(string p0, object p1, TourTypesChoice owner): base(p0, p1) { this.owner = owner; }

            public TourTypeCheckBox(string p0, object p1, bool p2, TourTypesChoice owner): base(p0, p1, p2) { this.owner = owner; }

            /// <summary>
            /// The listener receives null rather than the change, so receivers read the new state
            /// through getSelectedTypes.
            /// </summary>
            public override void onSelectedChanged() {
                if((owner.changedListener != null) && (!owner
                    .duringFill)) {
                    owner.changedListener.OnChanged(null);
                }
                if(!owner.duringFill) {
                    owner.updateTitel();
                }
            }
        }
    }
}
