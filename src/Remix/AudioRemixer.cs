/*
 * Exposes three remixer instances that are held as static fields of a Java class. Every property
 * access reads its field again through JNI and wraps the returned reference as an IAudioRemixer.
 * The shared _members table resolves the Java class and its field IDs. The internal constructor
 * keeps code outside this assembly from deriving from or instantiating the class.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Remix {
	[global::Android.Runtime.Register ("com/telvavo/transcoder/remix/AudioRemixer", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'TelvaVo.TranscoderLib.Remix.IAudioRemixer' type. This class will be removed in a future release.")]
	public abstract class AudioRemixer : global::Java.Lang.Object {

		internal AudioRemixer ()
		{
		}

		[global::Android.Runtime.Register ("DOWNMIX")]
		[global::System.Obsolete ("Use 'TelvaVo.TranscoderLib.Remix.IAudioRemixer.Downmix'. This class will be removed in a future release.")]
		public static IAudioRemixer Downmix {
			get {
				// The ID is the field name, then a dot, then the field's JNI type descriptor,
				// which here is the AudioRemixer class itself.
				const string __id = "DOWNMIX.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef gives the local JNI reference to the wrapper, so the caller has
				// nothing to release.
				return global::Java.Lang.Object.GetObject<IAudioRemixer> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PASSTHROUGH")]
		[global::System.Obsolete ("Use 'TelvaVo.TranscoderLib.Remix.IAudioRemixer.Passthrough'. This class will be removed in a future release.")]
		public static IAudioRemixer Passthrough {
			get {
				const string __id = "PASSTHROUGH.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("UPMIX")]
		[global::System.Obsolete ("Use 'TelvaVo.TranscoderLib.Remix.IAudioRemixer.Upmix'. This class will be removed in a future release.")]
		public static IAudioRemixer Upmix {
			get {
				const string __id = "UPMIX.Lcom/telvavo/transcoder/remix/AudioRemixer;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<IAudioRemixer> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This lookup table maps the Java class name to this type and caches the field IDs used by
		/// all three getters.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/remix/AudioRemixer", typeof (AudioRemixer));
	}
}
