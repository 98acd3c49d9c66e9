using System;
using System.Collections.Generic;

namespace amgui.map.Gui
{
	/// <summary>
	/// The undo steps of the track being edited on the map view: each edit adds the step that
	/// takes it back; the edit window's back button undoes the last one. CanUndoChanged tells
	/// whether there is a step left, whenever that changes.
	/// </summary>
	public class TrackEditUndoManager
	{
		public static readonly TrackEditUndoManager Instance = new TrackEditUndoManager();

		private readonly Stack<Action> mSteps = new Stack<Action>();

		public event Action<bool> CanUndoChanged;

		public bool CanUndo
		{
			get { lock (mSteps) return mSteps.Count > 0; }
		}

		/// <summary>
		/// Adds the step that takes back the edit just made.
		/// </summary>
		public void Add(Action undo)
		{
			int count;
			lock (mSteps)
			{
				mSteps.Push(undo);
				count = mSteps.Count;
			}
			if (count == 1) fire(true);
		}

		/// <summary>
		/// Takes back the last edit; nothing when there is none.
		/// </summary>
		public void Undo()
		{
			Action step;
			int count;
			lock (mSteps)
			{
				if (mSteps.Count == 0) return;
				step = mSteps.Pop();
				count = mSteps.Count;
			}
			step();
			if (count == 0) fire(false);
		}

		/// <summary>
		/// Forgets every step, as when an edit ends.
		/// </summary>
		public void Reset()
		{
			bool had;
			lock (mSteps)
			{
				had = mSteps.Count > 0;
				mSteps.Clear();
			}
			if (had) fire(false);
		}

		private void fire(bool canUndo)
		{
			Action<bool> changed = CanUndoChanged;
			if (changed != null) changed(canUndo);
		}
	}
}
