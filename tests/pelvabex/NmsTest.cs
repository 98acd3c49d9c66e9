/*
 * Receiver subclasses NmsManager and overrides both notifyMessage overloads, so whatever
 * messageReceivedHandler delivers is recorded instead of acted on. A parsed NMS goes to the first
 * overload and an unparsed binary payload goes to the byte overload. The text tests build an NMS,
 * serialize it with ToString, and read it back, either through an SMS addressed to the manager's
 * NMS port or through NMS.parse.
 */
using javax.messaging;
using NUnit.Framework;
using pelvabex.nms;
using shared.valderen.location;

namespace tests.pelvabex
{
	/// <summary>
	/// A navigation message as the NMS manager receives it: the text NMS builds for sending is read
	/// back from an SMS on the NMS port, with the sender's number, the position and the message.
	/// </summary>
	public class NmsTest
	{
		private class Receiver : NmsManager
		{
			public NMS mReceived;
			public byte[] mRaw;

			public Receiver() : base(null)
			{
			}

			public override bool notifyMessage(NMS nms)
			{
				mReceived = nms;
				return true;
			}

			public override bool notifyMessage(byte[] data, string adr)
			{
				mRaw = data;
				return true;
			}
		}

		[Test]
		public void sentTextIsReadBackWithSenderPositionAndMessage()
		{
			// The message contains ';' and '=', so the round trip shows that these characters
			// survive the text format.
			NMS sent = new NMS(NMS.TYPE_TXT, null, "0043664123", "Treffpunkt; Hütte = 12:00", new Coordinate(47.26512, 11.39478, 574));
			string text = sent.ToString(false, true);
			Assert.That(text.Length, Is.LessThan(160), "one SMS");

			Receiver manager = new Receiver();
			// The sender's number becomes the received address without the port, as asserted
			// below.
			SmsTextMessage sms = new SmsTextMessage("sms://+43664999:" + manager.mNmsServerPort);
			sms.setPayloadText(text);
			manager.messageReceivedHandler(sms);

			NMS received = manager.mReceived;
			Assert.That(received, Is.Not.Null);
			Assert.That(received.getAddress(), Is.EqualTo("+43664999"));
			Assert.That(received.getMessage(), Is.EqualTo("Treffpunkt; Hütte = 12:00"));
			Assert.That(received.isTXT() && !received.isTemplate() && !received.isViewed(), Is.True);
			Assert.That(received.getLocation().getLatitude(), Is.EqualTo(47.26512).Within(1e-6));
			Assert.That(received.getLocation().getLongitude(), Is.EqualTo(11.39478).Within(1e-6));
			Assert.That(received.getLocation().getAltitude(), Is.EqualTo(574f).Within(1f));
			// Only the shape of the date is checked: five groups of digits joined by underscores,
			// with a four-digit year third.
			Assert.That(received.getDate(), Does.Match("^\\d\\d_\\d\\d_\\d{4}_\\d\\d_\\d\\d$"));
		}

		[Test]
		public void binaryPayloadWithoutMessageGoesToTheRawHandler()
		{
			Receiver manager = new Receiver();
			// This address has no port, and the three bytes are not an NMS, so only the raw
			// handler may see them.
			SmsBinaryMessage sms = new SmsBinaryMessage("sms://0043664999");
			sms.setPayloadData(new byte[] { 1, 2, 3 });
			manager.messageReceivedHandler(sms);
			Assert.That(manager.mReceived, Is.Null);
			Assert.That(manager.mRaw, Is.EqualTo(new byte[] { 1, 2, 3 }));
		}

		/// <summary>
		/// A stored help-call template keeps its name, address and answers, however they are
		/// written.
		/// </summary>
		[Test]
		public void storedTemplateKeepsItsFields()
		{
			// The name contains ';', the address contains a comma, and the choices include an '='
			// and an empty string, which the parse must keep as they are.
			NMS template = new NMS(NMS.TYPE_SMS | NMS.TYPE_TXT | NMS.TYPE_TEMPLATE, "Bergrettung; Tirol", "140,0043512", "Hilferuf", null);
			template.setEmergency(true);
			template.mChoice = new string[] { "verletzt", "eingeschneit=ja", "" };

			NMS read = NMS.parse(template.ToString(true, true));
			Assert.That(read.getName(), Is.EqualTo("Bergrettung; Tirol"));
			Assert.That(read.getAddress(), Is.EqualTo("140,0043512"));
			Assert.That(read.isTemplate() && read.isSMS() && read.isTXT() && !read.isHTTP(), Is.True);
			Assert.That(read.isEmergency(), Is.True);
			Assert.That(read.mChoice, Is.EqualTo(new string[] { "verletzt", "eingeschneit=ja", "" }));
			Assert.That(read.getLocation(), Is.Null);
			// Text that is not an NMS parses to null rather than throwing.
			Assert.That(NMS.parse("kein NMS"), Is.Null);
		}
	}
}
