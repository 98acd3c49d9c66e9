/*
 * Parses an XML stream of tour results into TrackItem objects. parse hands the stream to XmlSax
 * with this object as the SAX handler. startElement reads the list's version attribute and turns
 * each track_item element that has a url into a TrackItem owned by mOwner. The items collect in
 * trackItems, which is created once in the constructor, so parsing again appends to the same list.
 */
using System;
using java.lang;
using shared.valderen.util;

using shared.valderen.track.tour;
using pelvabex.track.tour.searchtypes;
using shared.valderen.location;
using java.io;
using org.xml.sax.helpers;
using org.xml.sax;
using pelvabex.xml;

namespace pelvabex.track.tour.provider {
public class XmlTourResultParser : DefaultHandler {
  public const string URL = "url";
  public const string NAME = "name";
  public const string PROPERTIES_MF_VERSION = "properties_mf_version";  
  
  public const string LIST = "track_list";
  public const string TRACK_ITEM = "track_item";
  
  public const int INSERTIONSORT_THRESHOLD = 7;
  
  public VectorNS<TrackItem> trackItems;
  public int mResultListPropertiesMfVersion;
  public object mOwner;
    
  void initMembers() {
    trackItems = new VectorNS<TrackItem>();
    mResultListPropertiesMfVersion = 0;    
  }
  
  public XmlTourResultParser(object owner) {
    initMembers();
    this.mOwner = owner;
  }
  
  public virtual XmlTourResultParser parse(InputStream is2) {
    XmlSax.parse(is2, this);
    // Returns this so that getTrackItems can be chained onto the call.
    return this;
  }
  
  public virtual VectorNS<TrackItem> getTrackItems() {
    return trackItems;
  }

  public override void startElement(string uri, string localName, string qName, Attributes attributes) {
    if (localName.Equals(LIST)) {
      string mfVersion = attributes.getValue(PROPERTIES_MF_VERSION);
      // A missing or non-numeric attribute is logged and leaves the version at 0.
      mResultListPropertiesMfVersion = 0;
      try {
        mResultListPropertiesMfVersion = IntegerJava.parseInt(mfVersion);
      } catch (Exception e) {
        Log.logErrorNoUi("TrackSrarchRequest.startElement() " + e);
      }
    } else if (localName.Equals(TRACK_ITEM)) {
      if (attributes != null) {
        string url = attributes.getValue(URL);
        string name = attributes.getValue(NAME);        
        // Elements without a url are skipped, and the name may be null.
        if (url!=null) {
          TrackItem tr = new TrackItem(name, url);
          tr.mOwner = mOwner;
          trackItems.addElement(tr);
        }
      }
    }
  }
  
  
}
}
