using System;
using Android.Runtime;
using Java.Interop;

namespace TelvaVo.TranscoderLib.Source {

	/// <summary>
	/// Binds DataSource$Chunk, the sample that IDataSource.ReadTrack fills: its Java fields are bound as
	/// properties that read and write the Java object on every access.
	/// </summary>
	[global::Android.Runtime.Register ("com/telvavo/transcoder/source/DataSource$Chunk", DoNotGenerateAcw=true)]
	public class DataSourceChunk : global::Java.Lang.Object {

		/// <summary>
		/// The Java side owns the buffer; the source puts the sample's bytes into it.
		/// </summary>
		[Register ("buffer")]
		public global::Java.Nio.ByteBuffer Buffer {
			get {
				const string __id = "buffer.Ljava/nio/ByteBuffer;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("keyframe")]
		public bool Keyframe {
			get {
				const string __id = "keyframe.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "keyframe.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		/// <summary>
		/// The sample's presentation time in microseconds.
		/// </summary>
		[Register ("timeUs")]
		public long TimeUs {
			get {
				const string __id = "timeUs.J";
				return _members.InstanceFields.GetInt64Value (__id, this);
			}
			set {
				const string __id = "timeUs.J";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telvavo/transcoder/source/DataSource$Chunk", typeof (DataSourceChunk));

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

		protected DataSourceChunk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
