/*
 * A progress dialog whose constructor and methods all have empty bodies. Nothing is displayed;
 * progress, text, unit, image and URL are discarded; and onCancel takes no action. Callers using
 * it through INiceProgressDialog see no visible effect.
 */
using System;
using System.Windows.Forms;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;

namespace valderen.microedition.lcdui {
    public class NiceProgressDialog : INiceProgressDialog {

        public NiceProgressDialog(string title,string subTitle,bool canCancel) {
        }

        public virtual void  showDisplayable() {
        }


        public virtual void  hideDisplayable() {
        }


        public virtual void  setUnit(System.String unit) {
        }


        public virtual void  setProgress(int progress, int maxValue) {
        }

        public void setImage (javax.microedition.lcdui.Image image) {
        }

        public virtual void onCancel() {
        }

        public void setImage (IImageEx image) {
        }

        public virtual void setUrl(string url) {
        }

        public virtual void setText(string text) {
        }
    }
}
