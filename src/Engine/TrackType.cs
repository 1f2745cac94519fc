/*
 * Gives managed code the two constants of a Java enum, each read on demand from its static field
 * through the per-type JNI cache in _members. The class has no instance state, and its overrides
 * only report its Java class and managed type to the runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Engine {

	/// <summary>
	/// Binds the Java enum of track types. Each constant is read from its static field; the runtime keeps one
	/// peer a handle, so a constant read twice is the same object.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/engine/TrackType", DoNotGenerateAcw=true)]
	public sealed class TrackType : global::Java.Lang.Object {

		[Register ("AUDIO")]
		public static global::TelvaVo.TranscoderLib.Engine.TrackType Audio {
			get {
				// MemorySource's CanReadTrack compares TrackType values with ==, which is
				// reference equality on these peers, so it depends on each read of AUDIO returning
				// the same object.
				const string __id = "AUDIO.Lcom/telvavo/transcoder/engine/TrackType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Engine.TrackType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("VIDEO")]
		public static global::TelvaVo.TranscoderLib.Engine.TrackType Video {
			get {
				const string __id = "VIDEO.Lcom/telvavo/transcoder/engine/TrackType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::TelvaVo.TranscoderLib.Engine.TrackType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Built once for the type; every getter and override here goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/engine/TrackType", typeof (TrackType));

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

		internal TrackType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
