/*
 * Holds an action code and an x, y position given as floats.
 */
using pelvabex.gui;
namespace pelvabex.map{public class IrrlichtEvent : java.lang.ObjectJava{
public int mAction ;
public float mX ;
public float mY ;
}}
