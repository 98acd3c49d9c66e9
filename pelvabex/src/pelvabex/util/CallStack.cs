/*
 * Keeps a hand-maintained call stack for each thread, so a catch block can log how execution
 * reached it. getCallstack looks up or creates a thread's CallStack in a shared table, under a
 * lock on that table. enterMethod pushes an Entry, leaveMethod pops back to the matching name, and
 * logCallstack writes the stack innermost first to the console and the error log. The stack stays
 * accurate only if callers pair enter and leave calls with the same method name.
 */
using java.lang;
using java.util;
using shared.valderen.util;
namespace pelvabex.util
{
	public class CallStack : java.lang.ObjectJava
	{
		public java.util.Vector<object> mCalledFunctions;
		public string mThreadInfo;
		private void initMembers()
		{
			mCalledFunctions = new java.util.Vector<object>();
			mThreadInfo = "";
		}

		public class Entry : java.lang.ObjectJava
		{
			public string MethodName;
			public string FileName;
			public Entry(string method, string file)
			{
				MethodName = method;
				FileName = file;
			}
		}

		/// <summary>
		/// Keyed by the Thread object; nothing here removes an entry, so every thread that ever
		/// called in keeps its CallStack.
		/// </summary>
		public static java.util.Hashtable mThreadCallStacks = new java.util.Hashtable();

		internal CallStack(string thread_info)
		{
			initMembers();
			this.mThreadInfo = thread_info;
		}

		/// <summary>
		/// Instance methods take no lock; only the table lookup in getCallstack is synchronized.
		/// </summary>
		public virtual void enterMethod(string method_name, string file_name)
		{
			mCalledFunctions.addElement(new CallStack.Entry(method_name, file_name));
		}

		/// <summary>
		/// Pops the top entry when its name matches; otherwise removes the nearest matching entry
		/// and everything above it, e.g. [a, b, c] left with 'a' becomes empty. An unknown name or
		/// an empty stack leaves it unchanged, and file_name is never compared.
		/// </summary>
		public virtual void leaveMethod(string method_name, string file_name)
		{
			if (mCalledFunctions.size() > 0)
			{
				if (!((CallStack.Entry) mCalledFunctions.elementAt(mCalledFunctions.size() - 1)).MethodName.Equals(method_name))
				{
					int pos = mCalledFunctions.size() - 1;
					int found_pos = -1;
					for (int i = pos; i >= 0; i--)
					{
						if (((CallStack.Entry) mCalledFunctions.elementAt(i)).MethodName.Equals(method_name))
						{
							found_pos = i;
							break;
						}
					}
					if (found_pos >= 0)
					{
						for (int i = pos; i >= found_pos; i--)
						{
							mCalledFunctions.removeElementAt(i);
						}
						return ;
					}
				}
				else
				{
					mCalledFunctions.removeElementAt(mCalledFunctions.size() - 1);
				}
			}
		}

		public virtual void logCallstack(object ex, string method_name, string file_name)
		{
			try
			{
				java.lang.StringBuffer buffer = new java.lang.StringBuffer();
				buffer.append("Catch: " + ex + " " + method_name + " (" + file_name + ")" + "\n");
				buffer.append("  Callstack thread: " + mThreadInfo + "\n");
				for (int i = mCalledFunctions.size() - 1; i >= 0; i--)
				{
					CallStack.Entry e = (CallStack.Entry) mCalledFunctions.elementAt(i);
					buffer.append("   => ");
					buffer.append(e.MethodName);
					buffer.append(" (" + e.FileName + ")");
					buffer.append("\n");
				}
				System.SystemJava.out2.println(buffer.ToString());
				Log.logErrorNoUi("logCall " + buffer.ToString());
			}
			catch (System.Exception e)
			{
				System.SystemJava.out2.println("logCallstack: " + e);
				Log.logErrorNoUi("logCallstack: " + e);
			}
		}

		public static CallStack getCallstack(Thread thread)
		{
			lock (mThreadCallStacks)
			{
				CallStack cs = (CallStack) mThreadCallStacks.get(thread);
				if (cs == null)
				{
					// The thread's ToString text becomes the label that logCallstack prints.
					cs = new CallStack(thread.ToString());
					mThreadCallStacks.put(thread, cs);
				}
				return cs;
			}
		}

		public static void enterMethod(Thread thread, string method_name, string file_name)
		{
			getCallstack(thread).enterMethod(method_name, file_name);
		}

		public static void leaveMethod(Thread thread, string method_name, string file_name)
		{
			getCallstack(thread).leaveMethod(method_name, file_name);
		}

		public static void logCallstack(Thread thread, object e, string method_name, string file_name)
		{
			getCallstack(thread).logCallstack(e, method_name, file_name);
		}
	}
}
