/*
 * Declares Document, a DocumentBase subclass with one static method, buildAndShowDocumentAsync,
 * whose body is empty, so a call to it has no effect.
 */
using System;
using System.Drawing;
using shared.valderen.gui.doc;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.track;

using shared.valderen.lang;


namespace pelvabex.gui.doc
{
    public class Document : DocumentBase
    {
        public static void buildAndShowDocumentAsync(String fn, int size_mode, javax.microedition.lcdui.Image typeIcon, String typeString)
        {
   
        }
    }
}
