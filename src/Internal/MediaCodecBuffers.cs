/*
 * Declares a managed peer for a Java class with no bound members, so managed code can hold and
 * pass its instances while the Java side does all the work; _members and the overrides only tie
 * the peer to its Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Internal {

	/// <summary>
	/// Binds the Java holder of a codec's buffers by index, which the codec loop hands to OnFeedEncoder.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/internal/MediaCodecBuffers", DoNotGenerateAcw=true)]
	public class MediaCodecBuffers : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/internal/MediaCodecBuffers", typeof (MediaCodecBuffers));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, since the class is not sealed: subclasses and the runtime wrap existing
		/// handles through it.
		/// </summary>
		protected MediaCodecBuffers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
