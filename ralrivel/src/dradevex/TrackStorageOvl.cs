/*
 * Stores a track as an INI-style overlay file through IniFile. Writing emits a single line symbol
 * that holds every track point as numbered YKoord/XKoord keys for latitude and longitude, without
 * altitude. Reading walks the symbols numbered from 1 and skips any that are not lines. Every line
 * symbol other than symbol 1 opens a new segment.
 */
using System;

namespace dradevex
{
	public class TrackStorageOvl : TrackStorageBase
	{
		private const String SectionOvl = "Overlay";
		private const String ValueSymbols = "Symbols";
		private const String SectionSymbol = "Symbol ";
		private const String ValueType = "Typ";
		private const String ValuePoints = "Punkte";
		private const String ValueXKoord = "XKoord";
		private const String ValueYKoord = "YKoord";

		/// <summary>
		/// Only the line type is handled; its value 3 is what the file stores under Typ.
		/// </summary>
		enum SymbolTypes
		{
			Line = 3
		}

		public override void writeTrack(Track trk, String filename)
		{
			IniFile ovlFile = new IniFile(filename);

			ovlFile.IniWriteValue(SectionOvl, ValueSymbols, "1");

			// Symbol sections are numbered from 1, as in "Symbol 1", while point keys start at 0:
			// YKoord0, XKoord0, and so on.
			String symSection = SectionSymbol + "1";

			ovlFile.IniWriteValueInt(symSection, ValueType, (int)SymbolTypes.Line);
			// The count includes segment-marker points, which are written as ordinary coordinates.
			ovlFile.IniWriteValueInt(symSection, ValuePoints, trk.getTrackPointCount());
			ovlFile.IniWriteValue(symSection, "Art", "1");
			ovlFile.IniWriteValue(symSection, "Col", "1");
			ovlFile.IniWriteValue(symSection, "Area", "2");
			ovlFile.IniWriteValue(symSection, "Size", "102");

			for (int i = 0; i < trk.getTrackPointCount(); i++)
			{
				ovlFile.IniWriteValue(symSection, ValueYKoord + i, ConvertEx.ToString(trk.getTrackPoint(i).getLatitude()));
				ovlFile.IniWriteValue(symSection, ValueXKoord + i, ConvertEx.ToString(trk.getTrackPoint(i).getLongitude()));
			}
		}

		public override void readTrack(String filename, Track dstTrack)
		{
			IniFile ovlFile = new IniFile(filename);
			int nPoints = 0;

			dstTrack.FileName = filename;

			int cntSyms = ovlFile.IniReadValueInt(SectionOvl, ValueSymbols);

			if (cntSyms <= 0)
				throw new Exception(String.Format("Track \"{0}\" enthält keine Elemente!", filename));


			for (int i = 0; i < cntSyms; i++)
			{
				String symSection = SectionSymbol + (i + 1);

				int nType = ovlFile.IniReadValueInt(symSection, ValueType);
				if (nType != (int)SymbolTypes.Line)
				{
					Log.logErrorNoUi("Symbol skipped: " + i + "type: " + nType + "filename: " + filename);
					continue;
				}

				int cntPoints = ovlFile.IniReadValueInt(symSection, ValuePoints);

				// A count of zero or less is only logged, and the symbol adds no points.
				if (cntPoints <= 0)
				{
					Log.logErrorNoUi("Keine Punkte: " + i + "type: " + nType + "filename: " + filename);
				}


				for (int pidx = 0; pidx < cntPoints; pidx++)
				{
					String xKoord = ovlFile.IniReadValue(symSection, ValueXKoord + pidx);
					String yKoord = ovlFile.IniReadValue(symSection, ValueYKoord + pidx);

					// From symbol 2 on, the first point is added twice: first carrying the
					// new-segment marker in its name, then as a plain point.
					if (pidx == 0 && i > 0)
					{
                        if (i == 48)
                        {
                            Console.WriteLine("AA");
                        }

						TrackPoint newPoint = new TrackPoint(ConvertEx.ToDouble(yKoord), ConvertEx.ToDouble(xKoord), 0);
						newPoint.Name = TrackPoint.CmdNewSegment;
						dstTrack.addTrackPoint(newPoint);
					}

					dstTrack.addTrackPoint(new TrackPoint(ConvertEx.ToDouble(yKoord), ConvertEx.ToDouble(xKoord), 0));
					nPoints++;
				}

			}

			// Throws when no line symbol supplied a point, even if symbols exist.
			if (nPoints <= 0)
				throw new Exception(String.Format("Track \"{0}\" enthält keine Trackpunkte!", filename));
		}

		public override FileFormat.eFileFormats getFormat()
		{
			return FileFormat.eFileFormats.ovl;
		}
	}
}
