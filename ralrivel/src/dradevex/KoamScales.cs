/*
 * Builds the zoom steps for a map export in a SortedList keyed by integer zoom factor. The
 * constructor filters and sorts the export's maps and turns each map's scale into a factor
 * relative to the first map. It then fills in power-of-two factors up to the zoom level count,
 * deriving each scale from the nearest smaller existing step. toHash writes the steps in ascending
 * key order into a ParameterHash as ';'-separated records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace dradevex
{
	internal class KoamScaleStep_t
	{
		public double mScaleFactor;
		public KoamMapEntry_t mMap;

		public KoamScaleStep_t( KoamMapEntry_t map )
		{
			mMap = map;
			// Steps taken directly from a map keep 1.0; requestAddStep gives derived steps a
			// smaller factor.
			mScaleFactor = 1.0;
		}
	}

	internal class KoamScaleSteps_t
	{
		private SortedList mSteps = new SortedList();
		private KoamMapExportEx_t mSource;

		/// <summary>
		/// Keeps map names from putting ';' or ',' into the ';'-separated step record that toHash
		/// builds.
		/// </summary>
		private string removeSepChars(string str)
		{
			str = str.Replace(";", " ");
			str = str.Replace(",", " ");
			return( str );
		}

		public KoamScaleSteps_t( KoamMapExportEx_t exp_data )
		{
			mSource = exp_data;

			// remove all maps not matching the selected area
			exp_data.cleanupNotFittingMaps();
			
			// Both calls change exp_data itself, so the caller's map list ends up filtered and
			// reordered.
			exp_data.sortMapsByScale();
			
			long referenceScale = 0;
			
			foreach( KoamMapEntry_t mp in exp_data.mMaps )
			{
				if( referenceScale == 0 )
				{
					referenceScale = mp.mScale;
				}

				// The first map in sorted order sets the reference, so its factor is 1. With
				// reference 25000, a map at 60000 gives 2.4, which rounds to 2; a later map that
				// also rounds to 2 is moved to key 3.
				System.Double scaleFactor = (double)mp.mScale / referenceScale; 				
				int factor = (int)(scaleFactor+0.5);
				
				// mininmum und factor 1 only once, otherwise duplicates
				if( mSteps.ContainsKey( factor ) )
				{
					factor = factor + 1;
				}

				mSteps[ factor ] = new KoamScaleStep_t( mp );
			} 


			/*
			 * add all logical steps for device
			 * we know the maps totalscale and samplefactor, from it references logical info, but file cannot be loaded in instance
			 * no we request the samplefactor from the maps and check until we have newly look scales
			 * [181 255 279 299 329 343 357 363],
			 * 149999
			 */

			int zoomLevels = 5;
			try
			{
				// Only a single-map export reads its zoom level count from the map file. A
				// non-positive result, or any exception, keeps 5, and the exception is logged.
				if (exp_data.mMaps.Count == 1)
				{
					MapInfoEx mif = MapImageSplitter.getMapInfoEx(exp_data.mMaps[0].mMapFileName);
					int tmpZoom = mif.getMaxAllowedZoomLevels();
					if (tmpZoom > 0)
					{
						zoomLevels = tmpZoom;
					}
				}
			}catch( Exception e )
			{
				Log.logErrorNoUi( e.ToString() );
			}


				

			// With the default of 5 levels this requests factors 2, 4, 8 and 16.
			int factor1 = 2;
			// starting after first (data) zoom level
			for (int i = 1; i < zoomLevels; i++)
			{
				this.requestAddStep(factor1);
				factor1 = factor1 * 2;
			}
		}

		private void requestAddStep( int factor )
		{
			// Existing keys, including those set from maps, are never overwritten.
			int nextStepAvailable = mSteps.IndexOfKey( factor );

			if( nextStepAvailable >= 0 ) return;

			int lookfactor = factor-1;
			double newScaleFactor = 0.0;
			// factor does not change inside the loop, so the downward scan over lookfactor ends at
			// the first existing key or when lookfactor reaches 0.
			while( factor > 1 )
			{
				nextStepAvailable = mSteps.IndexOfKey( lookfactor );
				if( nextStepAvailable >= 0 )
				{
					KoamScaleStep_t lessZoomStep = (KoamScaleStep_t)mSteps.GetByIndex( nextStepAvailable );
					// The scale is rounded to 1/2^n with the exponent taken downward. From key 1
					// at 1.0, factor 2 gives 0.5; from key 2 at 0.5, factor 4 gives 0.25. From key
					// 3 at 1.0, factor 4 gives 0.75, 1/0.75 rounds to 1, and the result stays 1.0.
					newScaleFactor = ((double)lookfactor / (double)factor) * lessZoomStep.mScaleFactor;

					// round to lowest with factor 2
					double scaleVal = (int)( 1.0/newScaleFactor + 0.5);
					double exp2 = Math.Log(scaleVal)/Math.Log(2.0);
					int mval = 1 << (int)exp2;
					newScaleFactor = 1.0/mval;
					break;
				}

				lookfactor--;
				if( lookfactor == 0 )
					break;
			}

			// The new step reuses the map of the step it was derived from. If no smaller key was
			// found, for example when no maps remain, nextStepAvailable is negative and GetByIndex
			// throws.
			KoamScaleStep_t newScale = new KoamScaleStep_t( ((KoamScaleStep_t)mSteps.GetByIndex(nextStepAvailable)).mMap );
			newScale.mScaleFactor = newScaleFactor;
			mSteps[ factor ] = newScale;
		}

		public ParameterHash toHash()
		{
			// Version etc.info
			const string defFormat =	 "scalestep{0}";
			ParameterHash scale_msg = new ParameterHash();
			scale_msg.SetString( "version", "1" );

			String mapfilename = null;
			for(int i=0;i<mSteps.Count;i++ )
			{
				KoamScaleStep_t scale = (KoamScaleStep_t)mSteps.GetByIndex(i);
				// The lowest-key step is labelled "1:1"; later ones show their key, so key 4 gives
				// "Zoom(-) 4x" and a logical scale of 1/4.
				int zoomfactor = (int)mSteps.GetKey(i);
				string stepdesc = "1:1";
				if( i > 0 )
				{
					stepdesc = "Zoom(-) " + zoomfactor + "x";				
				}

				string tempvalue = 
					"name=" + stepdesc 
					+ ";scale=" + ConvertEx.ToString(scale.mScaleFactor) 
					+ ";externalmapfile=" + scale.mMap.mMapFileName
					+ ";desc=" + removeSepChars(scale.mMap.mMapName)
					+ ";logicalscale=" + ConvertEx.ToString(1.0/zoomfactor)
					;
				scale_msg.SetString( String.Format(defFormat,i), tempvalue );

			// Set on the first pass, so mapfile names the map of the lowest-key step.
			if( mapfilename == null )
			{
				mapfilename = scale.mMap.mMapFileName;
			}

			}
			
			scale_msg.SetString( "mapfile", mapfilename );
			// Stores the area object itself, not a text form of it.
			scale_msg[ "area" ] = mSource.mArea;
			if( mSource != null && mSource.mMaps != null && mSource.mMaps.Count > 0 )
			{
				scale_msg[ "mapname" ] = mSource.mMaps[0].mMapName;
			}

			return scale_msg;

		}

		/// <summary>
		/// Writes one line per step in key order, giving the key, scale factor and map.
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			System.Collections.ICollection coll = mSteps.Keys;
			foreach( int key in coll )
			{
				KoamScaleStep_t step = (KoamScaleStep_t)mSteps[key];
				str.Append(key);
				str.Append(" / "+step.mScaleFactor);
				str.Append(" / "+step.mMap);
				str.Append("\n");
			}
			return str.ToString();
		}
	
	}
}
