/*
 * Declares OpenGL ES extension entry points for cube-map texturing, texture coordinate generation,
 * separate blend equations and factors, wrapping stencil operations, and OES framebuffer and
 * renderbuffer objects. It also declares the named integer enums those calls take. It extends GL,
 * so one implementing object serves both the base calls and these. Every constant appears twice
 * with the same value: once on the interface and once in the nested __Fields class. Each
 * array-taking call has a twin that takes a java.nio buffer instead.
 */
using System;
using IKVM.Attributes;

namespace javax.microedition.khronos.opengles
{
	/// <summary>
	/// Tells IKVM which Java interface this type extends; it must name the same parent as the C#
	/// base list, here GL.
	/// </summary>
	[Implements(new string[] {
		"javax.microedition.khronos.opengles.GL"
	})]
	public interface GL11ExtensionPack : GL
	{
		public const int GL_MIRRORED_REPEAT = 33648;

		public const int GL_NORMAL_MAP = 34065;

		public const int GL_REFLECTION_MAP = 34066;

		// Target for glBindTexture, glEnable and glGenerateMipmapOES when working with cube maps;
		// GL_TEXTURE_BINDING_CUBE_MAP reads back the bound texture name via glGetIntegerv.
		public const int GL_TEXTURE_CUBE_MAP = 34067;

		public const int GL_TEXTURE_BINDING_CUBE_MAP = 34068;

		public const int GL_STR = -1;

		public const int GL_TEXTURE_GEN_MODE = 9472;

		// Passed to glEnable to turn on coordinate generation, and passed as the coordinate
		// argument of the glTexGen family.
		public const int GL_TEXTURE_GEN_STR = 36192;

		// The six face targets are consecutive, 8317 through 8322, so face index i from 0 to 5
		// maps to GL_TEXTURE_CUBE_MAP_POSITIVE_X + i; i = 3 gives 8320, NEGATIVE_Y. They serve as
		// image targets and as the texture target of glFramebufferTexture2DOES.
		public const int GL_TEXTURE_CUBE_MAP_POSITIVE_X = 8317;

		public const int GL_TEXTURE_CUBE_MAP_NEGATIVE_X = 8318;

		public const int GL_TEXTURE_CUBE_MAP_POSITIVE_Y = 8319;

		public const int GL_TEXTURE_CUBE_MAP_NEGATIVE_Y = 8320;

		public const int GL_TEXTURE_CUBE_MAP_POSITIVE_Z = 8321;

		public const int GL_TEXTURE_CUBE_MAP_NEGATIVE_Z = 8322;

		public const int GL_MAX_CUBE_MAP_TEXTURE_SIZE = 34076;

		// Equation modes for glBlendEquation and glBlendEquationSeparate: source plus destination,
		// source minus destination, and destination minus source.
		public const int GL_FUNC_ADD = 32774;

		public const int GL_FUNC_SUBTRACT = 32778;

		public const int GL_FUNC_REVERSE_SUBTRACT = 32779;

		// Query names for glGetIntegerv that read back the four factors set by
		// glBlendFuncSeparate.
		public const int GL_BLEND_DST_RGB = 32968;

		public const int GL_BLEND_SRC_RGB = 32969;

		public const int GL_BLEND_DST_ALPHA = 32970;

		public const int GL_BLEND_SRC_ALPHA = 32971;

		public const int GL_BLEND_EQUATION = 32777;

		// Shares the value 32777 with GL_BLEND_EQUATION, so the two cannot both be case labels in
		// one switch; GL_BLEND_EQUATION_ALPHA reads the separate alpha equation.
		public const int GL_BLEND_EQUATION_RGB = 32777;

		public const int GL_BLEND_EQUATION_ALPHA = 34877;

		// Stencil operations for glStencilOp that wrap around at the ends of the stencil range
		// instead of clamping; incrementing the maximum value gives 0.
		public const int GL_INCR_WRAP = 34055;

		public const int GL_DECR_WRAP = 34056;

		// Target for the framebuffer calls; glBindFramebufferOES with name 0 restores the
		// window-system framebuffer.
		public const int GL_FRAMEBUFFER_OES = 36160;

		// Target for glBindRenderbufferOES and glRenderbufferStorageOES; the size and format names
		// that follow are queried through glGetRenderbufferParameterivOES.
		public const int GL_RENDERBUFFER_OES = 36161;

		public const int GL_RENDERBUFFER_WIDTH_OES = 36162;

		public const int GL_RENDERBUFFER_HEIGHT_OES = 36163;

		public const int GL_RENDERBUFFER_INTERNAL_FORMAT_OES = 36164;

		public const int GL_RENDERBUFFER_RED_SIZE_OES = 36176;

		public const int GL_RENDERBUFFER_GREEN_SIZE_OES = 36177;

		public const int GL_RENDERBUFFER_BLUE_SIZE_OES = 36178;

		public const int GL_RENDERBUFFER_ALPHA_SIZE_OES = 36179;

		public const int GL_RENDERBUFFER_DEPTH_SIZE_OES = 36180;

		public const int GL_RENDERBUFFER_STENCIL_SIZE_OES = 36181;

		// Parameter names for glGetFramebufferAttachmentParameterivOES; texture level and cube-map
		// face apply only when the attachment is a texture.
		public const int GL_FRAMEBUFFER_ATTACHMENT_OBJECT_TYPE_OES = 36048;

		public const int GL_FRAMEBUFFER_ATTACHMENT_OBJECT_NAME_OES = 36049;

		public const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_LEVEL_OES = 36050;

		public const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_CUBE_MAP_FACE_OES = 36051;

		// Color attachment points run consecutively from 36064 to 36079, so attachment n is
		// GL_COLOR_ATTACHMENT0_OES + n; n = 5 gives 36069. How many may be used is read through
		// GL_MAX_COLOR_ATTACHMENTS_OES.
		public const int GL_COLOR_ATTACHMENT0_OES = 36064;

		public const int GL_COLOR_ATTACHMENT1_OES = 36065;

		public const int GL_COLOR_ATTACHMENT2_OES = 36066;

		public const int GL_COLOR_ATTACHMENT3_OES = 36067;

		public const int GL_COLOR_ATTACHMENT4_OES = 36068;

		public const int GL_COLOR_ATTACHMENT5_OES = 36069;

		public const int GL_COLOR_ATTACHMENT6_OES = 36070;

		public const int GL_COLOR_ATTACHMENT7_OES = 36071;

		public const int GL_COLOR_ATTACHMENT8_OES = 36072;

		public const int GL_COLOR_ATTACHMENT9_OES = 36073;

		public const int GL_COLOR_ATTACHMENT10_OES = 36074;

		public const int GL_COLOR_ATTACHMENT11_OES = 36075;

		public const int GL_COLOR_ATTACHMENT12_OES = 36076;

		public const int GL_COLOR_ATTACHMENT13_OES = 36077;

		public const int GL_COLOR_ATTACHMENT14_OES = 36078;

		public const int GL_COLOR_ATTACHMENT15_OES = 36079;

		public const int GL_DEPTH_ATTACHMENT_OES = 36096;

		public const int GL_STENCIL_ATTACHMENT_OES = 36128;

		// Results of glCheckFramebufferStatusOES; only GL_FRAMEBUFFER_COMPLETE_OES lets rendering
		// to the bound framebuffer proceed, and each other value names why it cannot.
		public const int GL_FRAMEBUFFER_COMPLETE_OES = 36053;

		public const int GL_FRAMEBUFFER_INCOMPLETE_ATTACHMENT_OES = 36054;

		public const int GL_FRAMEBUFFER_INCOMPLETE_MISSING_ATTACHMENT_OES = 36055;

		public const int GL_FRAMEBUFFER_INCOMPLETE_DIMENSIONS_OES = 36057;

		public const int GL_FRAMEBUFFER_INCOMPLETE_FORMATS_OES = 36058;

		public const int GL_FRAMEBUFFER_INCOMPLETE_DRAW_BUFFER_OES = 36059;

		public const int GL_FRAMEBUFFER_INCOMPLETE_READ_BUFFER_OES = 36060;

		public const int GL_FRAMEBUFFER_UNSUPPORTED_OES = 36061;

		public const int GL_FRAMEBUFFER_BINDING_OES = 36006;

		public const int GL_RENDERBUFFER_BINDING_OES = 36007;

		public const int GL_MAX_COLOR_ATTACHMENTS_OES = 36063;

		public const int GL_MAX_RENDERBUFFER_SIZE_OES = 34024;

		public const int GL_INVALID_FRAMEBUFFER_OPERATION_OES = 1286;

		// Internal formats for glRenderbufferStorageOES: color, depth and stencil formats whose
		// names carry their bit counts.
		public const int GL_RGB565_OES = 36194;

		public const int GL_RGBA4 = 32854;

		public const int GL_RGB5_A1 = 32855;

		public const int GL_DEPTH_COMPONENT16 = 33189;

		public const int GL_RGBA8 = 32856;

		public const int GL_RGB8 = 32849;

		public const int GL_DEPTH_COMPONENT24 = 33190;

		public const int GL_DEPTH_COMPONENT32 = 33191;

		public const int GL_STENCIL_INDEX1_OES = 36166;

		public const int GL_STENCIL_INDEX4_OES = 36167;

		public const int GL_STENCIL_INDEX8_OES = 36168;

		public const int GL_STENCIL_INDEX = 6401;

		public const int GL_DEPTH_COMPONENT = 6402;

		// Copy of every interface constant, hidden from the Java view by HideFromJava, and
		// reachable from C# as GL11ExtensionPack.__Fields.NAME. Any constant added or changed
		// above must be mirrored here with the same value.
		[HideFromJava]
		public static class __Fields
		{
			public const int GL_MIRRORED_REPEAT = 33648;

			public const int GL_NORMAL_MAP = 34065;

			public const int GL_REFLECTION_MAP = 34066;

			public const int GL_TEXTURE_CUBE_MAP = 34067;

			public const int GL_TEXTURE_BINDING_CUBE_MAP = 34068;

			public const int GL_STR = -1;

			public const int GL_TEXTURE_GEN_MODE = 9472;

			public const int GL_TEXTURE_GEN_STR = 36192;

			public const int GL_TEXTURE_CUBE_MAP_POSITIVE_X = 8317;

			public const int GL_TEXTURE_CUBE_MAP_NEGATIVE_X = 8318;

			public const int GL_TEXTURE_CUBE_MAP_POSITIVE_Y = 8319;

			public const int GL_TEXTURE_CUBE_MAP_NEGATIVE_Y = 8320;

			public const int GL_TEXTURE_CUBE_MAP_POSITIVE_Z = 8321;

			public const int GL_TEXTURE_CUBE_MAP_NEGATIVE_Z = 8322;

			public const int GL_MAX_CUBE_MAP_TEXTURE_SIZE = 34076;

			public const int GL_FUNC_ADD = 32774;

			public const int GL_FUNC_SUBTRACT = 32778;

			public const int GL_FUNC_REVERSE_SUBTRACT = 32779;

			public const int GL_BLEND_DST_RGB = 32968;

			public const int GL_BLEND_SRC_RGB = 32969;

			public const int GL_BLEND_DST_ALPHA = 32970;

			public const int GL_BLEND_SRC_ALPHA = 32971;

			public const int GL_BLEND_EQUATION = 32777;

			public const int GL_BLEND_EQUATION_RGB = 32777;

			public const int GL_BLEND_EQUATION_ALPHA = 34877;

			public const int GL_INCR_WRAP = 34055;

			public const int GL_DECR_WRAP = 34056;

			public const int GL_FRAMEBUFFER_OES = 36160;

			public const int GL_RENDERBUFFER_OES = 36161;

			public const int GL_RENDERBUFFER_WIDTH_OES = 36162;

			public const int GL_RENDERBUFFER_HEIGHT_OES = 36163;

			public const int GL_RENDERBUFFER_INTERNAL_FORMAT_OES = 36164;

			public const int GL_RENDERBUFFER_RED_SIZE_OES = 36176;

			public const int GL_RENDERBUFFER_GREEN_SIZE_OES = 36177;

			public const int GL_RENDERBUFFER_BLUE_SIZE_OES = 36178;

			public const int GL_RENDERBUFFER_ALPHA_SIZE_OES = 36179;

			public const int GL_RENDERBUFFER_DEPTH_SIZE_OES = 36180;

			public const int GL_RENDERBUFFER_STENCIL_SIZE_OES = 36181;

			public const int GL_FRAMEBUFFER_ATTACHMENT_OBJECT_TYPE_OES = 36048;

			public const int GL_FRAMEBUFFER_ATTACHMENT_OBJECT_NAME_OES = 36049;

			public const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_LEVEL_OES = 36050;

			public const int GL_FRAMEBUFFER_ATTACHMENT_TEXTURE_CUBE_MAP_FACE_OES = 36051;

			public const int GL_COLOR_ATTACHMENT0_OES = 36064;

			public const int GL_COLOR_ATTACHMENT1_OES = 36065;

			public const int GL_COLOR_ATTACHMENT2_OES = 36066;

			public const int GL_COLOR_ATTACHMENT3_OES = 36067;

			public const int GL_COLOR_ATTACHMENT4_OES = 36068;

			public const int GL_COLOR_ATTACHMENT5_OES = 36069;

			public const int GL_COLOR_ATTACHMENT6_OES = 36070;

			public const int GL_COLOR_ATTACHMENT7_OES = 36071;

			public const int GL_COLOR_ATTACHMENT8_OES = 36072;

			public const int GL_COLOR_ATTACHMENT9_OES = 36073;

			public const int GL_COLOR_ATTACHMENT10_OES = 36074;

			public const int GL_COLOR_ATTACHMENT11_OES = 36075;

			public const int GL_COLOR_ATTACHMENT12_OES = 36076;

			public const int GL_COLOR_ATTACHMENT13_OES = 36077;

			public const int GL_COLOR_ATTACHMENT14_OES = 36078;

			public const int GL_COLOR_ATTACHMENT15_OES = 36079;

			public const int GL_DEPTH_ATTACHMENT_OES = 36096;

			public const int GL_STENCIL_ATTACHMENT_OES = 36128;

			public const int GL_FRAMEBUFFER_COMPLETE_OES = 36053;

			public const int GL_FRAMEBUFFER_INCOMPLETE_ATTACHMENT_OES = 36054;

			public const int GL_FRAMEBUFFER_INCOMPLETE_MISSING_ATTACHMENT_OES = 36055;

			public const int GL_FRAMEBUFFER_INCOMPLETE_DIMENSIONS_OES = 36057;

			public const int GL_FRAMEBUFFER_INCOMPLETE_FORMATS_OES = 36058;

			public const int GL_FRAMEBUFFER_INCOMPLETE_DRAW_BUFFER_OES = 36059;

			public const int GL_FRAMEBUFFER_INCOMPLETE_READ_BUFFER_OES = 36060;

			public const int GL_FRAMEBUFFER_UNSUPPORTED_OES = 36061;

			public const int GL_FRAMEBUFFER_BINDING_OES = 36006;

			public const int GL_RENDERBUFFER_BINDING_OES = 36007;

			public const int GL_MAX_COLOR_ATTACHMENTS_OES = 36063;

			public const int GL_MAX_RENDERBUFFER_SIZE_OES = 34024;

			public const int GL_INVALID_FRAMEBUFFER_OPERATION_OES = 1286;

			public const int GL_RGB565_OES = 36194;

			public const int GL_RGBA4 = 32854;

			public const int GL_RGB5_A1 = 32855;

			public const int GL_DEPTH_COMPONENT16 = 33189;

			public const int GL_RGBA8 = 32856;

			public const int GL_RGB8 = 32849;

			public const int GL_DEPTH_COMPONENT24 = 33190;

			public const int GL_DEPTH_COMPONENT32 = 33191;

			public const int GL_STENCIL_INDEX1_OES = 36166;

			public const int GL_STENCIL_INDEX4_OES = 36167;

			public const int GL_STENCIL_INDEX8_OES = 36168;

			public const int GL_STENCIL_INDEX = 6401;

			public const int GL_DEPTH_COMPONENT = 6402;
		}

		// Functions ending in x take GLfixed values in 16.16 fixed point, so 1.0f is passed as
		// 65536 and 0.5f as 32768; the f forms take floats directly.
		void glTexEnvf(int i1, int i2, float f);

		// Array overloads take the array followed by an int start offset into it; the java.nio
		// overloads use the buffer instead.
		void glTexEnvfv(int i1, int i2, float[] farr, int i3);

		void glTexEnvfv(int i1, int i2, java.nio.FloatBuffer fb);

		void glTexEnvx(int i1, int i2, int i3);

		void glTexEnvxv(int i1, int i2, int[] iarr, int i3);

		void glTexEnvxv(int i1, int i2, java.nio.IntBuffer ib);

		void glTexParameterf(int i1, int i2, float f);

		void glBindTexture(int i1, int i2);

		void glCompressedTexImage2D(int i1, int i2, int i3, int i4, int i5, int i6, int i7, java.nio.Buffer b);

		void glCopyTexImage2D(int i1, int i2, int i3, int i4, int i5, int i6, int i7, int i8);

		void glEnable(int i);

		void glGetIntegerv(int i1, int[] iarr, int i2);

		void glGetIntegerv(int i, java.nio.IntBuffer ib);

		// Texture coordinate generation setters; the coordinate argument is GL_TEXTURE_GEN_STR,
		// and with GL_TEXTURE_GEN_MODE the value is GL_NORMAL_MAP or GL_REFLECTION_MAP.
		void glTexGeni(int i1, int i2, int i3);

		void glTexGenf(int i1, int i2, float f);

		void glTexGenx(int i1, int i2, int i3);

		void glTexGenfv(int i1, int i2, float[] farr, int i3);

		void glTexGenfv(int i1, int i2, java.nio.FloatBuffer fb);

		void glTexGeniv(int i1, int i2, int[] iarr, int i3);

		void glTexGeniv(int i1, int i2, java.nio.IntBuffer ib);

		void glTexGenxv(int i1, int i2, int[] iarr, int i3);

		void glTexGenxv(int i1, int i2, java.nio.IntBuffer ib);

		void glGetTexGeniv(int i1, int i2, int[] iarr, int i3);

		void glGetTexGeniv(int i1, int i2, java.nio.IntBuffer ib);

		void glGetTexGenfv(int i1, int i2, float[] farr, int i3);

		void glGetTexGenxv(int i1, int i2, int[] iarr, int i3);

		void glGetTexGenxv(int i1, int i2, java.nio.IntBuffer ib);

		void glGetTexGenfv(int i1, int i2, java.nio.FloatBuffer fb);

		void glBlendEquation(int i);

		// Takes source and destination factors for RGB, then source and destination factors for
		// alpha, in that order.
		void glBlendFuncSeparate(int i1, int i2, int i3, int i4);

		void glBlendEquationSeparate(int i1, int i2);

		void glStencilOp(int i1, int i2, int i3);

		// Renderbuffer lifecycle: generate names, bind with GL_RENDERBUFFER_OES, allocate storage,
		// attach with glFramebufferRenderbufferOES, and delete when done; glIsRenderbufferOES
		// reports whether a name is a renderbuffer.
		bool glIsRenderbufferOES(int i);

		void glBindRenderbufferOES(int i1, int i2);

		void glDeleteRenderbuffersOES(int i1, int[] iarr, int i2);

		void glDeleteRenderbuffersOES(int i, java.nio.IntBuffer ib);

		void glGenRenderbuffersOES(int i1, int[] iarr, int i2);

		void glGenRenderbuffersOES(int i, java.nio.IntBuffer ib);

		// Arguments are target, an internal format from the constants above, width and height,
		// each size at most GL_MAX_RENDERBUFFER_SIZE_OES.
		void glRenderbufferStorageOES(int i1, int i2, int i3, int i4);

		void glGetRenderbufferParameterivOES(int i1, int i2, int[] iarr, int i3);

		void glGetRenderbufferParameterivOES(int i1, int i2, java.nio.IntBuffer ib);

		bool glIsFramebufferOES(int i);

		void glBindFramebufferOES(int i1, int i2);

		void glDeleteFramebuffersOES(int i1, int[] iarr, int i2);

		void glDeleteFramebuffersOES(int i, java.nio.IntBuffer ib);

		void glGenFramebuffersOES(int i1, int[] iarr, int i2);

		void glGenFramebuffersOES(int i, java.nio.IntBuffer ib);

		// Returns one of the GL_FRAMEBUFFER status constants for the framebuffer bound to the
		// given target; check it after changing attachments and before drawing.
		int glCheckFramebufferStatusOES(int i);

		// Attaches a texture level to an attachment point; for cube maps the texture target
		// argument is one face constant rather than GL_TEXTURE_CUBE_MAP.
		void glFramebufferTexture2DOES(int i1, int i2, int i3, int i4, int i5);

		void glFramebufferRenderbufferOES(int i1, int i2, int i3, int i4);

		void glGetFramebufferAttachmentParameterivOES(int i1, int i2, int i3, int[] iarr, int i4);

		void glGetFramebufferAttachmentParameterivOES(int i1, int i2, int i3, java.nio.IntBuffer ib);

		// Builds the mipmap chain of the texture bound to the given target from its base level.
		void glGenerateMipmapOES(int i);
	}
}
