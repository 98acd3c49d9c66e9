/*
 * Turns a list of overlay files into exactly one IOverlaySource. Each file gets a reader with no
 * coordinate conversion. Readers that are themselves sources are used directly, and all the others
 * are combined into one InMemoryOverlaySource built with the given parameters. Only a single
 * resulting source is supported; any other count throws.
 */
using System;
using shared.valderen.map.overlay.importexport;
using shared.valderen.location;
using java.io;

using shared.valderen.util;
using OverlayReaderFactory = pelvabex.map.overlay.importexport.OverlayReaderFactory;


namespace shared.valderen.map.overlay
{
    public class OverlaySourceFactory : java.lang.ObjectJava
    {
        public OverlaySourceFactory()
        {
        }

        public static IOverlaySource createOverlaySource(string[] files, InMemoryOverlaySource.Parameters parameters)
        {
            VectorNS<IOverlaySource> overlaySources = new VectorNS<IOverlaySource>();
            VectorNS<IOverlayReader> readersWithoutOverlaySource = new VectorNS<IOverlayReader>();
                        
            foreach (string file in files)
            {
                // A file for which no reader can be created aborts the call with an exception
                // naming the file.
                IOverlayReader reader = OverlayReaderFactory.createOverlayReader(file, ICoordinateConverterImpl.NoCoordinateConversion);
                if (reader == null)
                {
                    throw new System.Exception("Creating overlay reader for file \"" + file + "\" failed!");
                }
                if (reader is IOverlaySource)
                {
                    overlaySources.addElement((IOverlaySource)reader);
                }
                else
                {
                    readersWithoutOverlaySource.addElement(reader);
                }
            }

            // Readers without OverlaySource are concatinated and turned into an InMemoryOverlaysource
            if (readersWithoutOverlaySource.size() > 0)
            {
                // All plain readers go into one in-memory source, however many files they came
                // from.
                overlaySources.addElement(new InMemoryOverlaySource(readersWithoutOverlaySource.toArray(new IOverlayReader[readersWithoutOverlaySource.size()]), parameters));
            }

            // Two plain files give one source and succeed. One source-capable file plus one plain
            // file give two sources and throw, and an empty file list gives none and also throws.
            if (overlaySources.size() == 1)
            {
                return overlaySources.elementAt(0);
            }
            else
            {
                throw new System.Exception("Multi overlay sources need to be implemented!");
            }
        }
    }
}
