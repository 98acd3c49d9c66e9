/*
 * A named pair of optional fill and line styles. isEmpty is true only when both are null. ToString
 * lists the name followed by whichever parts are set, for example DrawingStyle("name",
 * #LineStyle(...)).
 */
using shared.valderen.io;
using shared.valderen.util;

namespace shared.valderen.map.overlay.style
{
    public class DrawingStyle : java.lang.ObjectJava,IDrawingStyle
    {
        public string mName;
        public FillStyle mFillStyle;
        public LineStyle mLineStyle;

        public DrawingStyle(string name)
        {
            this.mName=name;
        }

        public virtual FillStyle getFillStyle()
        {
            return mFillStyle;
        }

        public virtual LineStyle getLineStyle()
        {
            return mLineStyle;
        }

        public virtual bool isEmpty() 
        {
            return mFillStyle==null && mLineStyle==null;
        }

        public override string ToString()
        {
            java.lang.StringBuffer retSb=new java.lang.StringBuffer();
            retSb.append("DrawingStyle(\"");
            retSb.append(mName);
            retSb.append("\"");
            if (mFillStyle!=null) {
                retSb.append(", ");
                retSb.append(mFillStyle.ToString());
            }
            if (mLineStyle!=null) {
                retSb.append(", ");
                retSb.append(mLineStyle.ToString());
            }
            retSb.append(")");
            return retSb.ToString();
        }

        
    }
}
