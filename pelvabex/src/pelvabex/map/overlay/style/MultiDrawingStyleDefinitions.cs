namespace pelvabex.map.overlay.style{

	using java=java;

	/// <summary>
	/// Multiple drawingstyle composed of multiple drawingstyles which are beeing search in sequence
	/// until matching drawingstyle name is found.
	/// </summary>
	public class MultiDrawingStyleDefinitions : java.lang.ObjectJava, pelvabex.map.overlay.style.IDrawingStyleDefinitions
	{
		/// <summary>
		/// list of drawingstyles searched in sequence
		/// </summary>
		
		public pelvabex.map.overlay.style.IDrawingStyleDefinitions[] mStyleDefinitions;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="styledefinitions"> list of drawingstyles searched in sequence.</param>
		public MultiDrawingStyleDefinitions(pelvabex.map.overlay.style.IDrawingStyleDefinitions[] styledefinitions)
		{
			mStyleDefinitions = styledefinitions;
		}
		
		/// <summary>
 		/// Looks up the given overlaystyle by its name in the used drawingstyles.
		/// </summary>			
        ///<param name="styleName"> The name of the linestyle </param>
        ///<returns> A linestyle with given name </returns>
		public virtual pelvabex.map.overlay.style.IDrawingStyle getStyleByName(string styleName)
		{
			// With no definitions set, no name can be found.
			if (mStyleDefinitions == null)
			{
				return null;
			}
			
			// Definitions are searched in array order, so the first one that knows the name wins;
			// null slots are skipped.
			for (int i = 0; i < mStyleDefinitions.Length; i++)
			{
				pelvabex.map.overlay.style.IDrawingStyleDefinitions iDrawingStyleDefinitions = mStyleDefinitions[i];
				if (iDrawingStyleDefinitions != null)
				{
					pelvabex.map.overlay.style.IDrawingStyle iDrawingStyle = iDrawingStyleDefinitions.getStyleByName(styleName);
					if (iDrawingStyle != null)
					{
						return iDrawingStyle;
					}
				}
			}
			return null;
		}
		
	    /// <summary>
		/// Modifies the definition of the linestyle in the composition based on an existing definition.
		/// 
		/// If 2 Sytles share the same name, the name will be resovled 
		/// by just implicitly taking the first one in the list.
		/// (J2ME Version does not throw exceptions)
		/// </summary>
		///<param name="lineStyle"> The template for the modification of the linestyle with same name</param>
        ///<returns> if the fillstyle has been found/modified </returns>
		public virtual bool modifyLineStyle(pelvabex.map.overlay.style.LineStyle lineStyle)
		{
			if (mStyleDefinitions == null)
			{
				return false;
			}
			
			// Only the first definition that accepts the change is modified; later ones with the
			// same name stay as they are.
			for (int i = 0; i < mStyleDefinitions.Length; i++)
			{
				pelvabex.map.overlay.style.IDrawingStyleDefinitions iDrawingStyleDefinitions = mStyleDefinitions[i];
				if (iDrawingStyleDefinitions != null)
				{
					if (iDrawingStyleDefinitions.modifyLineStyle(lineStyle))
					{
						return true;
					}
				}
			}
			return false;
		}
		
	    ///<summary> Modifies the definition of the fillstyle based on an existing definition.
		/// 
		///  If 2 Sytles share the same name, the name will be resovled 
		///  by just implicitly taking the first one in the list.
		/// (J2ME Version does not throw exceptions)
		/// </summary>
        ///<param name="fillStyle"> The template for the modification of the fillstyle with same name</param>
        ///<returns> if the fillstyle has been found/modified </returns> 
		public virtual bool modifyFillStyle(pelvabex.map.overlay.style.FillStyle fillStyle)
		{
			if (mStyleDefinitions == null)
			{
				return false;
			}
			
			// Same first-match rule as for line styles.
			for (int i = 0; i < mStyleDefinitions.Length; i++)
			{
				pelvabex.map.overlay.style.IDrawingStyleDefinitions iDrawingStyleDefinitions = mStyleDefinitions[i];
				if (iDrawingStyleDefinitions != null)
				{
					if (iDrawingStyleDefinitions.modifyFillStyle(fillStyle))
					{
						return true;
					}
				}
			}
			return false;
		}
		
	}
}
