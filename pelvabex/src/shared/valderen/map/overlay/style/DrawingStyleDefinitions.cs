/*
 * Holds named drawing styles loaded from a properties file, plus global modifiers that adjust line
 * and fill styles on request. Construction reads the file into a property table, registers an
 * optional "default" style, then adds the numbered styles from the file and reads the modifier
 * values. Because of that order, a file style named "default" replaces the built-in one. The
 * static throw helpers look a style up by name and fall back to "default". modifyLineStyle and
 * modifyFillStyle change the passed style objects in place.
 */
using System;

using shared.valderen.util;
using shared.valderen.io;
using ColorEntry = pelvabex.color.ColorEntry;

namespace shared.valderen.map.overlay.style
{
    public class DrawingStyleDefinitions : java.lang.ObjectJava, IDrawingStyleDefinitions
    {

        /// <summary>
        /// Name of the fallback style used by the throw helpers.
        /// </summary>
        public const String DefaultStyleName = "default";
        /// <summary>
        /// Keys read inside a style's line or fill value string.
        /// </summary>
        public const String PropName_LineWidth = "linewidth";
        public const String PropName_Color = "color";

        /// <summary>
        /// Maps style name to style; put replaces an earlier style of the same name.
        /// </summary>
        public java.util.Hashtable<String, IDrawingStyle> mStylesByType;
        /// <summary>
        /// Factor applied to line widths by modifyLineStyle; 1.0 means no change.
        /// </summary>
        public double mLineWithMultiplier;
        /// <summary>
        /// Alpha values forced onto line and fill colours; AlphaNotSet means no override.
        /// </summary>
        public int mAlphaLineColor;
        public int mAlphaFillColor;
        /// <summary>
        /// When true, both modify methods change nothing and return false.
        /// </summary>
        public bool mNoModifier;
        private void initMembers()
        {
            mLineWithMultiplier = 1.0;
            mAlphaLineColor = IDrawingStyleDefinitionsImpl.AlphaNotSet;
            mAlphaFillColor = IDrawingStyleDefinitionsImpl.AlphaNotSet;
        }

        /// <summary>
        /// Supplies getDefaultLineStyle and getDefaultFillStyle as the default style.
        /// </summary>
        public DrawingStyleDefinitions(System.String file, bool noModifiers)
            : this(file, noModifiers, getDefaultLineStyle(), getDefaultFillStyle())
        {
        }

        /// <summary>
        /// Reads no file: only the built-in default style is registered, and the modifiers keep
        /// their neutral values.
        /// </summary>
        public DrawingStyleDefinitions()
        {
            initMembers();
            mStylesByType = new java.util.Hashtable<String, IDrawingStyle>();

            addStyle(DefaultStyleName, getDefaultLineStyle(), getDefaultFillStyle());
        }
        public DrawingStyleDefinitions(System.String file, bool noModifiers, LineStyle defaultLineStyle, FillStyle defaultFillStyle)
        {
            initMembers();

            mNoModifier = noModifiers;

            MyHashtable props = new MyHashtable();

            new DrawingStyleDefinitions.LoadFileIo(file, props).process();

            mStylesByType = new java.util.Hashtable<String, IDrawingStyle>();

            // With both defaults null, no "default" style is registered, so the throw helpers fail
            // for unknown names unless the file defines one.
            if (defaultLineStyle != null || defaultFillStyle != null)
            {
                addStyle(DefaultStyleName, defaultLineStyle, defaultFillStyle);
            }

            // Runs after the default is registered, so a file style named "default" overwrites it.
            fillFromProperties(props);
        }

        public virtual IDrawingStyle getStyleByName(String styleName)
        {
            return mStylesByType.get(styleName);
        }

        /// <summary>
        /// Changes lineStyle in place and returns true if anything changed. Alpha is written into
        /// the channel at bit 24, and width is scaled and rounded half up. Width 3 with multiplier
        /// 1.5 becomes (int)5.0 = 5, and with 1.4 it becomes (int)4.7 = 4. Calling it twice on one
        /// object scales twice.
        /// </summary>
        public virtual bool modifyLineStyle(LineStyle lineStyle)
        {
            if (mNoModifier) return false;

            bool retVal = false;
            if (mAlphaLineColor != IDrawingStyleDefinitionsImpl.AlphaNotSet)
            {
                lineStyle.mLineColor = ColorEntry.setColorChannel(lineStyle.mLineColor, 24, mAlphaLineColor);
                retVal = true;
            }
            if (mLineWithMultiplier != 1.0)
            {
                lineStyle.mLineWidth = (int)(lineStyle.mLineWidth * mLineWithMultiplier + 0.5);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Only the alpha override applies to fills; the width multiplier plays no part.
        /// </summary>
        public virtual bool modifyFillStyle(FillStyle fillStyle)
        {
            if (mNoModifier) return false;

            bool retVal = false;
            if (mAlphaFillColor != IDrawingStyleDefinitionsImpl.AlphaNotSet)
            {
                fillStyle.mFillColor = ColorEntry.setColorChannel(fillStyle.mFillColor, 24, mAlphaFillColor);
                retVal = true;
            }
            return retVal;
        }


        /// <summary>
        /// Returns the line style of type, else the line style of the "default" style. It throws
        /// when styles is null, when no default exists, or when the default has no line style.
        /// </summary>
        public static LineStyle getLineStyleThrow(IDrawingStyleDefinitions styles, String type)
        {
            if (styles == null)
            {
                throw new System.Exception("getLineStyleThrow: styles==null!");
            }
            LineStyle ret = null;
            IDrawingStyle style = styles.getStyleByName(type);
            if (style != null)
            {
                ret = style.getLineStyle();
            }
            if (ret == null)
            {
                style = styles.getStyleByName(DefaultStyleName);
                if (style == null)
                {
                    throw new System.Exception("#No line style defintion for \"" + type + "\" and no \"default\" style definition either.");
                }
                ret = style.getLineStyle();
                if (ret == null)
                {
                    throw new System.Exception("#No drawing style defintion for \"" + type + "\" and no \"default\" style does not contain a line style either.");
                }
            }
            return ret;
        }


        /// <summary>
        /// Fill counterpart of getLineStyleThrow: returns the type's fill style, else the
        /// default's, throwing when no default exists or the default has no fill style.
        /// </summary>
        public static FillStyle getFillStyleThrow(IDrawingStyleDefinitions styles, String type)
        {
            FillStyle ret = null;
            IDrawingStyle style = styles.getStyleByName(type);
            if (style != null)
            {
                ret = style.getFillStyle();
            }
            if (ret == null)
            {
                style = styles.getStyleByName(DefaultStyleName);
                if (style == null)
                {
                    throw new System.Exception("#No fill style defintion for \"" + type + "\" and no \"default\" style definition either.");
                }
                ret = style.getFillStyle();
                if (ret == null)
                {
                    throw new System.Exception("#No drawing style defintion for \"" + type + "\" and no \"default\" style does not contain a line style either.");
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads styles numbered from 0: style0.name, style0.line, style0.fill, then style1 and
        /// onward. The scan ends at the first index whose name is missing or blank, so with style0
        /// and style2 defined, style2 is never read. A missing line or fill entry leaves that part
        /// null.
        /// </summary>
        public virtual void fillFromProperties(MyHashtable props)
        {
            int curStyle = 0;
            while (true)
            {
                String name = props.getString("style" + curStyle + ".name");
                if (name == null || name.Trim().Length == 0)
                {
                    break;
                }
                LineStyle lineStyle = getLineStylefromString(props.getString("style" + curStyle + ".line"));
                FillStyle fillStyle = getFillStylefromString(props.getString("style" + curStyle + ".fill"));
                addStyle(name, lineStyle, fillStyle);
                curStyle++;
            }
            // Missing keys fall back to 1.0 and AlphaNotSet, the same neutral values initMembers
            // sets.
            mLineWithMultiplier = props.getDouble("LineWidthMultiplier", 1.0);
            mAlphaLineColor = props.getInt("AlphaLineColor", IDrawingStyleDefinitionsImpl.AlphaNotSet);
            mAlphaFillColor = props.getInt("AlphaFillColor", IDrawingStyleDefinitionsImpl.AlphaNotSet);
        }

        public virtual void addStyle(String styleName, LineStyle lineStyle, FillStyle fillStyle)
        {
            mStylesByType.put(styleName, new DrawingStyleDefinitions.FixedDrawingStyle(lineStyle, fillStyle));
        }

        /// <summary>
        /// Parses a parameter string that must hold both linewidth and color, since the Throw
        /// getters are used. Null or empty input means no line style.
        /// </summary>
        public static LineStyle getLineStylefromString(String str)
        {
            if (str == null || str.Length == 0) return null;
            pelvabex.util.ParameterHash params2=new pelvabex.util.ParameterHash(str);
            return new LineStyle()
            {
                mLineWidth = params2.getIntThrow(PropName_LineWidth),
                mLineColor = params2.getColorValueThrow(PropName_Color)
            };
        }

        /// <summary>
        /// Same parsing for fills, where only color is read.
        /// </summary>
        public static FillStyle getFillStylefromString(String str)
        {
            if (str == null || str.Length == 0) return null;
            pelvabex.util.ParameterHash params2=new pelvabex.util.ParameterHash(str);
            return new FillStyle()
            {
                mFillColor = params2.getColorValueThrow(PropName_Color)
            };
        }

        /// <summary>
        /// Fixed fallback fill colour; unchecked lets a hex constant with the top bit set become a
        /// negative int.
        /// </summary>
        public static FillStyle getDefaultFillStyle()
        {
            return new FillStyle()
            {
                mFillColor = unchecked((int)0xaa505080)
            };
        }

        /// <summary>
        /// Fallback line of width 3 and a fixed colour, using the same unchecked conversion.
        /// </summary>
        public static LineStyle getDefaultLineStyle()
        {
            return new LineStyle()
            {
                mLineColor = unchecked((int)0xddff0000),
                mLineWidth = 3
            };
        }


        /// <summary>
        /// FileIo subclass whose process override loads the whole input stream into the property
        /// table given to its constructor. The constructors pass their other arguments straight to
        /// the base.
        /// </summary>
        public class LoadFileIo : pelvabex.io.FileIo
        {
            private MyHashtable props;
            public LoadFileIo(string p0, MyHashtable props)
                : base(p0)
            {
                this.props = props;
            }
            public LoadFileIo(string p0, int p1, MyHashtable props)
                : base(p0, p1)
            {
                this.props = props;
            }
            public LoadFileIo(string p0, int p1, int p2, MyHashtable props)
                : base(p0, p1, p2)
            {
                this.props = props;
            }
            public LoadFileIo(string p0, int p1, object p2, MyHashtable props)
                : base(p0, p1, p2)
            {
                this.props = props;
            }
            public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
            {
                props.load(istream);
            }
        }

        /// <summary>
        /// Behaves exactly like LoadFileIo.
        /// </summary>
        public class LoadFileIo2 : pelvabex.io.FileIo
        {
            private MyHashtable props;
            public LoadFileIo2(string p0, MyHashtable props)
                : base(p0)
            {
                this.props = props;
            }
            public LoadFileIo2(string p0, int p1, MyHashtable props)
                : base(p0, p1)
            {
                this.props = props;
            }
            public LoadFileIo2(string p0, int p1, int p2, MyHashtable props)
                : base(p0, p1, p2)
            {
                this.props = props;
            }
            public LoadFileIo2(string p0, int p1, object p2, MyHashtable props)
                : base(p0, p1, p2)
            {
                this.props = props;
            }
            public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
            {
                props.load(istream);
            }
        }

        /// <summary>
        /// Immutable pairing of a line style and a fill style as stored by addStyle; either may be
        /// null.
        /// </summary>
        public class FixedDrawingStyle : IDrawingStyle
        {
            private LineStyle lineStyle;
            private FillStyle fillStyle;
            public FixedDrawingStyle(LineStyle lineStyle, FillStyle fillStyle)
            {
                this.lineStyle = lineStyle;
                this.fillStyle = fillStyle;
            }
            public virtual FillStyle getFillStyle()
            {
                return fillStyle;
            }
            public virtual LineStyle getLineStyle()
            {
                return lineStyle;
            }
        }
	}
}
