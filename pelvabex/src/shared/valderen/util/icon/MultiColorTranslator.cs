/*
 * Maps source colors to replacement colors for icons and returns colors that have no entry
 * unchanged. Sources, whether given as hex strings or as ints, are stored with alpha forced
 * opaque, so only fully opaque input colors can match.
 */
using System;

using java.lang;
using java.util;

using shared.valderen.util;

namespace shared.valderen.util.icon {
public class MultiColorTranslator : ObjectJava, IColorTranslator {
  public Map<Integer, Integer> colorLookup;
  private void initMembers() {
    this.colorLookup = new HashMap<Integer, Integer>();
  }
  public virtual MultiColorTranslator add(String src, String dst) {
    // The destination is stored as parsed, without the alpha forcing applied to the source.
    this.colorLookup.put((Integer)IconUtil.fullAlpha(IconUtil.getHex(src)), (Integer)IconUtil.getHex(dst));
    return this;
  }
  public virtual MultiColorTranslator add(String src, int dst) {
    this.colorLookup.put((Integer)IconUtil.fullAlpha(IconUtil.getHex(src)), (Integer)dst);
    return this;
  }
  public virtual MultiColorTranslator add(int src, int dst) {
    this.colorLookup.put((Integer)IconUtil.fullAlpha(src), (Integer)dst);
    return this;
  }
  public virtual int translateColor(int color) {
    Integer c;
    if ((c = this.colorLookup.get((Integer)color)) == null) {
      return color;
    }
    return c.intValue();
  }
  public MultiColorTranslator() {
    initMembers();
  }
}
}
