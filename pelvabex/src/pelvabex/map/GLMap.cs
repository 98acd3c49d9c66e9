/*
 * Defines a map base class whose concrete methods mostly do nothing or return fixed defaults such
 * as zero, false or null. The real work sits in abstract members that a subclass must implement:
 * tile requests, texture tile loading and breaking, coordinate and pixel conversion, altitude
 * text, licence checks and the loading ticker. The call-prefixed methods pass their arguments
 * straight to those abstract members, so callers reach subclass behaviour through them. State
 * lives in public fields such as rotation, acceleration, azimuth, zoom and the created and
 * destroyed flags, which any holder of the object can read or write. Map3D is an empty type.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.io;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.map.descriptor;
using java.util;

namespace pelvabex.map
{
  public class Map3D 
  {
  }

  public abstract class GLMap: shared.valderen.microedition.lcdui.ILayerPos {
    public int mRot = 0;
    public bool mDestroyed = false;
    public bool mCreated = false;
    public double mAccelX = 0;
    public double mAccelY = 0;
    public double mAccelZ = 0;
    public int mAzimuth = 0;
    public int mBestDescLevel=0;
    /// <summary>
    /// Starts at -1, and nothing in this class assigns it later, so any other value comes from
    /// writes to this public field from outside.
    /// </summary>
    public int mZoom = -1;
    
    
    public GLMap(IMapLayer l, Object oo)
    {
    }
    public abstract void sendClickedPoi(String name, float lat, float lon, int x);

    public int getLayerZPosition()
    {
      // Always 0, so every instance reports the same layer depth whatever its state.
      return 0;
    }

    public int mAngleCompass { get; set; }
    public void initAtlas(MapAtlas atlas, int zoom)
    {
    
    }
    public void pause()
    {
    }

    public void resume()
    {
    }

    public void close()
    {
    }

    public void destroy()
    {
    }

    public void notifyImageTile(Image img)
    {
    }

    public virtual byte[] getIcon(String name)
    {
      // By default no icon data is produced for any name; a subclass overrides this to return
      // bytes.
      return null;
    }

    public virtual void dbgLog(String strlog)
    {
      // Virtual, so a subclass can redirect debug output; the default hands the text unchanged to
      // Log.println.
      Log.println(strlog);
    }
    
    public bool isVisible()
    {
      return false;
    }

    /// <summary>
    /// Closed once the native side is destroyed.
    /// </summary>
    public bool isClosed()
    {
      // The result depends only on mDestroyed, which starts false; destroy() in this class leaves
      // it unchanged, so it turns true only when some code writes the public field.
      return mDestroyed;
    }

    public string toString()
    {
      return "GLMap Dummy";
    }

    public string callRequestTile(int x, int y, long context)
    {
      // Passes the arguments straight to the abstract requestTile, so the returned string,
      // including any null, is whatever the subclass produces.
      return requestTile(x, y, context);
    }

    

    public void callSetAltitudeTxt(int alt)
    {
      setAltitudeTxt(alt);
    }

    public float[] callToCoordinate(int x, int y, int z)
    {
      // Forwards to the subclass conversion from pixel position and zoom to coordinates; the
      // length and order of the returned array are defined by that implementation.
      return toCoordinate(x, y, z);
    }

    public void callRequestTexTile(int x, int y, int z)
    {
      requestTexTile(x, y, z);
    }

    

    public int[] callToPixel(float lat, float lon, int z)
    {
      // Reverse of callToCoordinate: latitude, longitude and zoom go to the subclass, which
      // decides the layout of the returned pixel array.
      return toPixel(lat, lon, z);
    }



    public void callBreakTexTile(int x, int y, int z)
    {
      breakTexTile(x, y, z);
    }



    public void callBreakTexTileAll()
    {
      breakTexTileAll();
    }

    

    /// <summary>
    /// Empty nested type whose only use here is as the parameter type of nativeNotifyImageTile.
    /// </summary>
    public class ShortBuffer
    {
    }

    

    public bool isShown()
    {
      return false;
    }

    public void callNativeNotifyTileByteArray(byte[] bytes_map, byte[] bytes_poi, string name)
    {
      
    }
    public void nativeInitMap(string name, int mapWidth, int mapHeight, int tiledWidth, int tiledHeight, double pixelFactor, double tlLat, double tlLon, double brLat, double brLon)
    {
      
    }

    public void nativeInitAtlas(string name, int mapWidth, int mapHeight, int tiledWidth, int tiledHeight, double pixelFactor, double tlLat, double tlLon, double brLat, double brLon, int zoom, int proj_type, string atlas_path)
    {
      
    }
    public void nativeSetLocation(int x, int y)
    {
      
    }
    
    public void nativeSetLocationLatLon(float north, float east, int p1, int p2, int p3, int p4)
    {
      
    }


    public int nativeGetXLocation()
    {
      return 0;
    }

    public int nativeGetYLocation()
    {
      return 0;
    }

    public float nativeGetLocationLat()
    {
      return 0;
    }

    public float nativeGetLocationLon()
    {
      return 0;
    }
    public int nativeGetShadowPercent()
    {
      return 0;
    }


    public void nativeSetTrack(float[] latLonTrack, float[] latLonWp, string[] txtWp, int type, int color)
    {
      
    }

    public void nativeCloseTrack()
    {
    }

    public int nativeGetCameraHeight()
    {
      return 0;
    }

    public int nativeGetCameraAngle()
    {
      return 0;
    }

    public void nativeSetMode(int mode, int value)
    {
      
    }

    public void nativeNotifyTile(string file_map, string file_poi)
    {
    }

    public void nativeNotifyImageTile(ShortBuffer buf)
    {
    }

    public void nativeScale(int scale)
    {
    }

    public void nativeSetMultiTouch(int x1, int y1, int x2, int y2, int button)
    {
    }

    public void nativeSetTouch(int x1, int y1, int x2, int y2, float speedX, float speedY, int action)
    {
    }

    public void setAcceleration(float x, float y, float z)
    {
    }

    public void nativeSetDateTimeUTC(int year, int month, int day, int hour, int minute)
    {
    }

    public void removeLayer()
    {
    }

    
    public abstract void breakTile(String fn);    
    public abstract void breakTexTileAll();
    public abstract String requestTile(int x, int y, long context);
    public abstract bool hL(int license_id, float lat, float lon);
    public abstract void setAltitudeTxt(int alt);

    public void setAzimuth(float azimuth)
    {
      // The cast truncates toward zero, so an azimuth of 359.9 is stored as 359 and -0.5 as 0.
      mAzimuth = (int)azimuth;
    }

    public abstract TextureMap.MapTile removeLastTile();

    public abstract void breakTexTile(int x, int y, int z);
    public abstract void requestTexTile(int x, int y, int z);

    public abstract float[] toCoordinate(int x, int y, int z);
    public abstract int[] toPixel(float lat, float lon, int z);

    public bool isCreated()
    {
      // Returns true whatever mCreated holds; the field is not read here.
      return true;
    }

    public abstract void enableLoadingTicker(bool enable, bool immediate);
  }
}
