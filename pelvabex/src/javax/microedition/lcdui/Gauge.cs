namespace javax.microedition.lcdui {
	using System;
	using System.Windows.Forms;
	
	/// <summary>
	/// A Gauge can be used to visualise a value that changes dynamically.
	/// </summary>
	public class Gauge : Item{
		
		private System.Windows.Forms.ProgressBar mProgressBar;

		/// <summary>
		/// The interactive flag is ignored, so the bar never takes user input.
		/// </summary>
		public Gauge(string label, bool interactive, int maxValue, int initialValue) {
			mProgressBar = new ProgressBar();
			mProgressBar.Maximum = maxValue;
			mProgressBar.Value = initialValue;
			// The bar is given a fixed height of 10 pixels whatever the label or font.
			mProgressBar.Height = 10;

            // Assigning Control makes the progress bar the native control shown for this item.
            Control = mProgressBar;
		}

		/// <summary>
		/// Sets the maximum value of the Gauge.
		/// </summary>
		/// <param name="maxValue">the maximum value</param>
		public void setMaxValue (int maxValue)
		{
        	mProgressBar.Maximum = maxValue;
		}
		
		/// <summary>
		/// Sets the value of the Gauge. If a value is set that is larger than max, the actual value will be set to max
		/// </summary>
		/// <param name="value">the new value</param>
		public void setValue (int value)
		{
            // ProgressBar belongs to the UI thread, so calls from worker threads are marshalled
            // with a blocking Invoke.
            if (Control.InvokeRequired)
            {  
                Control.Invoke(new Action(() =>
                {
                    // Values above Maximum are clamped down, so a gauge with maximum 100 given 150
                    // shows 100; values below Minimum are not clamped.
                    if (value > mProgressBar.Maximum)
                    {
                        value = mProgressBar.Maximum;
                    }
                    mProgressBar.Value = value;
                }));
            }
            else
            {
                if (value > mProgressBar.Maximum)
                {
                    value = mProgressBar.Maximum;
                }
                mProgressBar.Value = value;
            }
		}
	}
}
