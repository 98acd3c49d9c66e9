/*
 * Disposable container that takes tile data streams at x,y positions and exposes a file name and
 * string properties.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace dradevex
{
	public interface ITileContainer : IDisposable
	{
		void addTiled(MemoryStream dataStream, int x, int y);
		String getFileName();
		Dictionary<string, string> getProperties();
	}
}
