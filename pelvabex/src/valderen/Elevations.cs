/*
 * Lazily created singleton that keeps one elevation model instance per model class. On first use
 * of a class, getModel creates the instance through reflection, sets its root paths and caches it,
 * so later calls share that instance. getDefaultModel asks for WOLRD_30, and initStatic drops the
 * singleton so the cache starts empty again.
 */
using shared.valderen.elevation;
using System;
using shared.valderen.location;
using pelvabex.apps.common;

namespace valderen {
namespace elevation {

public class Elevations : java.lang.ObjectJava {
	public static Elevations mThis;
	public java.util.Hashtable<java.lang.Class, IElevationModel> mModels;

	public static java.lang.Class WOLRD_10 = null;
	public static java.lang.Class WOLRD_30 = (java.lang.Class)typeof(WorldElevationModel30);
	public static java.lang.Class WOLRD_90 = null;

	private void initMembers() {
		mModels = new java.util.Hashtable<java.lang.Class, IElevationModel>();
	}

	public static IElevationModel getDefaultModel() {
	    try {
			return getModel(WOLRD_30, null);
		} catch (System.Exception e) {
			System.ExceptionEx.getMessage(e);
		}

		return null;
	}

	public static IElevationModel getModel(java.lang.Class model, string rootPath) {
		if (mThis == null) {
			mThis = new Elevations();
		}

		IElevationModel c = mThis.mModels.get(model);
		// When creation or setup throws, the stack trace is printed and nothing is cached, so the
		// next call for that class tries again.
		if (c == null) {
			try {
				c = (IElevationModel) model.newInstance();
				if (rootPath != null) {
					c.setRootPath(rootPath, null);
				} else {
					// Without an explicit root, the model gets the application's "net/elevations"
					// and "maps/elevations" directories as its two roots.
					c.setRootPath(Application.getInstance().getDirectory("net/elevations"), Application.getInstance().getDirectory("maps/elevations"));
				}
				mThis.mModels.put(model, c);
			} catch (System.Exception e) {
				System.ExceptionEx.printStackTrace(e);
			}
		}

		return c;
	}

	public static void initStatic() {
		mThis = null;
	}

	public Elevations() {
		initMembers();
	}
}
}
}
