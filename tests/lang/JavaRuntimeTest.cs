/*
 * Runs the Java-style classes of the runtime layer against the results Java gives: data streams,
 * StringBuffer editing, string and parsing helpers, HashMap, Comparable and Stack. Each test
 * builds its own objects, so no state is shared.
 */
using System;
using System.Linq;
using java.io;
using java.lang;
using NUnit.Framework;

namespace tests.lang
{
	/// <summary>
	/// The Java rules of pelvabex's runtime layer that the converted code rests on.
	/// </summary>
	public class JavaRuntimeTest
	{
		[Test]
		public void dataStreamsWriteBigEndianAndModifiedUtf8()
		{
			ByteArrayOutputStream bout = new ByteArrayOutputStream();
			DataOutputStream dout = new DataOutputStream(bout);
			dout.writeInt(0x01020304);
			dout.writeUTF("a\0\u00e4\u20ac");
			dout.writeLong(-2L);
			dout.writeFloat(1.5f);
			dout.close();
			byte[] bytes = bout.toByteArray();
			// writeInt puts the high byte first (1,2,3,4); writeUTF writes the two-byte length 8,
			// then a, the NUL as C0 80 instead of one zero, ä as two bytes and € as three.
			Assert.AreEqual(new byte[] { 1, 2, 3, 4, 0, 8, (byte)'a', 0xC0, 0x80, 0xC3, 0xA4, 0xE2, 0x82, 0xAC },
				bytes.Take(14));

			DataInputStream din = new DataInputStream(new ByteArrayInputStream(bytes));
			Assert.AreEqual(0x01020304, din.readInt());
			Assert.AreEqual("a\0\u00e4\u20ac", din.readUTF());
			Assert.AreEqual(-2L, din.readLong());
			Assert.AreEqual(1.5f, din.readFloat());
			// All 26 bytes are used up (4 + 2 + 8 + 8 + 4), so one more int throws EOFException.
			Assert.Throws<EOFException>(() => din.readInt());
		}

		[Test]
		public void stringBufferEditsByJavaIndexes()
		{
			StringBuffer sb = new StringBuffer("12345");
			// Trace: 12.345, then 2.345, then 2.3452.0 with Java's double text, then 2.3452.07.
			sb.insert(2, '.').deleteCharAt(0).append(2.0).append(7L);
			Assert.AreEqual("2.3452.07", sb.ToString());
			// Length is 9, so the range 5 to 19 is cut at the end and removes 2.07, leaving 2.345.
			sb.delete(sb.Length() - 4, sb.Length() + 10);
			sb.setCharAt(0, 'x');
			Assert.AreEqual("x.345", sb.ToString());
			// The length is now 5, so index 5 is one past the last character.
			Assert.Throws<StringIndexOutOfBoundsException>(() => sb.deleteCharAt(5));
		}

		[Test]
		public void stringMethodsFollowJava()
		{
			Assert.AreEqual(new[] { "", "a", "", "b" }, ",a,,b,,".split(","));
			// A regex split on . would match every character; this expects the dot to be taken
			// literally.
			Assert.AreEqual(new[] { "2", "1", "9" }, StringEx.split("2.1.9", "."));
			Assert.AreEqual(new[] { "a", "b,c" }, "a,b,c".split(",", 2));
			Assert.AreEqual("ell", "hello".substring(1, 4));
			Assert.AreEqual(-1, "hello".indexOf("x"));
			Assert.AreEqual(-1, "hello".indexOf('l', 10));
			Assert.AreEqual("x-1-y", "x1y".replaceAll("([0-9])", "-$1-"));
			Assert.AreEqual("a", " \ta\n".trim());
			Assert.Throws<NumberFormatException>(() => IntegerJava.parseInt("12a"));
			Assert.AreEqual(-255, IntegerJava.parseInt("-ff", 16));
		}

		[Test]
		public void mapsAndNumbersFollowJava()
		{
			java.util.HashMap<string, string> map = new java.util.HashMap<string, string>();
			Assert.IsNull(map.put("a", "1"));
			Assert.AreEqual("1", map.put("a", "2"));
			Assert.IsTrue(FloatJava.isInfinite(1f / 0f));
			Assert.IsFalse(FloatJava.isInfinite(FloatJava.MaxValue));
			Comparable one = new Short((short)1);
			Assert.Less(one.compareTo(new Short((short)2)), 0);
			// Short and Integer compare by numeric value: 1 against 0 gives a positive result.
			Assert.Greater(one.compareTo(new Integer(0)), 0);
		}

		[Test]
		public void stackIsAVectorWithItsTopAtTheEnd()
		{
			java.util.Stack stack = new java.util.Stack();
			stack.push("a");
			stack.push("b");
			Assert.IsFalse(stack.isEmpty());
			// Pushes append at the end, so index 0 is the bottom and pop takes the last one.
			Assert.AreEqual("a", stack.elementAt(0));
			Assert.IsTrue(stack.contains("b"));
			Assert.AreEqual("b", stack.pop());
			Assert.AreEqual(1, stack.size());
			Assert.AreEqual("a", stack.peek());
		}
	}
}
