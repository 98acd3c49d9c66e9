namespace shared.valderen.track
{
	
	/// <summary>
	/// A serializer for the track file is created with this parameters.
	/// </summary>
	public class TrackParameters : java.lang.ObjectJava
	{
			private void  initMembers()
			{
				// Default limit used by TrackData to reject points whose speed is above it.
				speedErr = 50;
			}

		    public TrackParameters(bool dynamic, TrackFormat format, bool preview)
		    {
		        initMembers();
		        this.dynamic = dynamic;
		        this.format = format;
		        this.preview = preview;
		    }

		    /// <summary>
		    /// Defaults: not dynamic, string format, no preview, simplification off.
		    /// </summary>
		    public TrackParameters() : this(false,TrackFormat.FORMAT_STRING,false)
        {
			}
			public int speedErr;
			public bool dynamic; // dynamic renders a progress bar...
			public TrackFormat format;
				// Format string will serialize and create one POI string each line...
			public bool preview; // no load of attributes, less allocations on track list..

			public bool simplifyPoints; // only keep simplified points!
			
			
			public virtual int getSpeedErr()
			{
				return speedErr;
			}

		    public virtual bool isDynamic()
			{
				return dynamic;
			}

		    public virtual TrackFormat getFormat()
			{
				return format;
			}

		    public virtual bool isPreview()
			{
				return preview;
			}

		    public virtual TrackParameters setSpeedErr(int speedErr)
			{
				this.speedErr = speedErr;
				return this;
			}

		    public virtual TrackParameters setDynamic(bool dynamic)
			{
				this.dynamic = dynamic;
				return this;
			}

		    public virtual TrackParameters setFormat(TrackFormat format)
			{
				this.format = format;
				return this;
			}

		    public virtual TrackParameters setPreview(bool preview)
			{
				this.preview = preview;
				return this;
			}

		    public virtual bool isSimplifyPoints()
			{
				return this.simplifyPoints;
			}

		    public virtual TrackParameters setSimplifyPoints(bool simplifyPoints)
			{
				this.simplifyPoints = simplifyPoints;
				return this;
			}
	}
}
