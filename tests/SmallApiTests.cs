/*
 * Small checks on single API classes. A Defs node reports the name "defs" and keeps a render-state
 * bit when copied into another document. ImageGraphics reports its clip in translated coordinates
 * and packs colours into 24 bits. Input modes are kept per text component. SystemTimeBase counts
 * whole milliseconds in microseconds. Two exception types map their codes.
 */
using Xunit;

namespace Tests
{
	/// <summary>The small API pieces.</summary>
	public class SmallApiTests
	{
		[Fact]
		public void DefsNodeIsNamedDefsAndMakesNewNodesForAnotherDocument()
		{
			var doc = new com.sun.perseus.model.DocumentNode();
			var doc2 = new com.sun.perseus.model.DocumentNode();
			var defs = new com.sun.perseus.model.Defs(doc);

			Assert.Equal("defs", defs.getLocalName());
			// Only the lowest bit of canRenderState is checked, both on the node and on its copy.
			Assert.Equal(1, defs.canRenderState & 1);
			var copy = Assert.IsType<com.sun.perseus.model.Defs>(defs.newInstance(doc2));
			Assert.Same(doc2, copy.ownerDocument);
			Assert.Equal(1, copy.canRenderState & 1);
		}

		[Fact]
		public void ImageGraphicsKeepsTranslationColourAndClip()
		{
			var image = javax.microedition.lcdui.Image.createImage(10, 20);
			var g = image.getGraphics();
			Assert.IsType<javax.microedition.lcdui.ImageGraphics>(g);
			Assert.Same(image, g.destination);

			g.translate(2, 3);
			// With the origin at (2,3), the clip set at (1,2) lies at (3,5) on the image, and
			// getClipX/Y report it back in translated form as (1,2).
			g.setClip(1, 2, 5, 5);
			Assert.Equal((1, 2), (g.getClipX(), g.getClipY()));
			// Intersecting x 3..13 with 1..6 and y 3..13 with 2..7 leaves the clip starting at
			// (3,3).
			g.clipRect(3, 3, 10, 10);
			Assert.Equal((3, 3), (g.getClipX(), g.getClipY()));
			g.translate(-2, -3);
			// Going back to the original origin adds (2,3), which gives (5,6).
			Assert.Equal((5, 6), (g.getClipX(), g.getClipY()));

			g.setColor(1, 2, 3);
			Assert.Equal(0x010203, g.getColor());
			g.setGrayScale(7);
			Assert.Equal(0x070707, g.getColor());
			g.setColor(0x12345678);
			// The top byte 0x12 is dropped, so only the low 24 bits remain.
			Assert.Equal(0x345678, g.getColor());
			// Components above 255 and negative gray levels are refused.
			Assert.Throws<java.lang.IllegalArgumentException>(() => g.setColor(256, 0, 0));
			Assert.Throws<java.lang.IllegalArgumentException>(() => g.setGrayScale(-1));
		}

		[Fact]
		public void InputModesAreStoredOnTextBoxAndTextField()
		{
			var client = new javax.microedition.lcdui.InputModeClientImpl();
			var box = new javax.microedition.lcdui.TextBox();
			var field = new javax.microedition.lcdui.TextField();
			string[] modes = { "UCB_BASIC_LATIN", "IS_LATIN_DIGITS" };

			client.setMode(box, "MIDP_UPPERCASE_LATIN");
			client.setAllowedModes(box, modes);
			client.setMode(field, "IS_LATIN_DIGITS");
			Assert.Equal("MIDP_UPPERCASE_LATIN", client.getMode(box));
			// The same array instance comes back. The field was never given allowed modes, so it
			// reports null.
			Assert.Same(modes, client.getAllowedModes(box));
			Assert.Equal("IS_LATIN_DIGITS", client.getMode(field));
			Assert.Null(client.getAllowedModes(field));
		}

		[Fact]
		public void SystemTimeBaseCountsMicrosecondsSinceLoad()
		{
			var timeBase = new javax.microedition.media.SystemTimeBase();
			long first = timeBase.getTime();
			System.Threading.Thread.Sleep(5);
			long second = timeBase.getTime();

			// A 5 ms sleep must move the time forward by at least 5000 µs.
			Assert.True(first >= 0 && second >= first + 5000, first + " then " + second);
			// A value that is a whole multiple of 1000 shows the microseconds come from a
			// millisecond clock.
			Assert.Equal(0, second % 1000);
			Assert.Equal("audio/x-wav", new javax.microedition.media.protocol.ContentDescriptor("audio/x-wav").getContentType());
		}

		[Fact]
		public void ErrorTypesKeepTheirCodesAndReasons()
		{
			var e = new javax.microedition.content.ContentHandlerException("no handler", javax.microedition.content.ContentHandlerException.AMBIGUOUS);
			// AMBIGUOUS is code 3. The codes 0 and 4 are refused.
			Assert.Equal(3, e.getErrorCode());
			Assert.Equal("no handler", e.getMessage());
			Assert.Throws<java.lang.IllegalArgumentException>(() => new javax.microedition.content.ContentHandlerException("x", 0));
			Assert.Throws<java.lang.IllegalArgumentException>(() => new javax.microedition.content.ContentHandlerException("x", 4));

			Assert.Equal("Security element is busy", javax.microedition.securityservice.CMSMessageSignatureServiceException.getMessageForReason(5));
			// An unknown reason falls back to a text that includes its number.
			Assert.Equal("Unknown reason (9)", javax.microedition.securityservice.CMSMessageSignatureServiceException.getMessageForReason(9));
		}
	}
}
