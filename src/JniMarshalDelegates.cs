/*
 * Declares the native-callable signatures that the invokers' handler methods wrap with
 * JNINativeWrapper.CreateDelegate, one delegate type per distinct parameter and result shape, so
 * callbacks of the same shape share a type.
 */
using System;

// The marshal delegates of the registered callbacks. P is an IntPtr (the JNI environment, the object), L an
// object handle, I J Z F the JNI primitives; the letter after '_' is the result.
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
/// <summary>
/// Z maps the JNI boolean onto a C# bool.
/// </summary>
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
delegate void _JniMarshal_PPJ_V (IntPtr jnienv, IntPtr klass, long p0);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate bool _JniMarshal_PPZ_Z (IntPtr jnienv, IntPtr klass, bool p0);
delegate void _JniMarshal_PPFF_V (IntPtr jnienv, IntPtr klass, float p0, float p1);
/// <summary>
/// Shared by remix and setTrackFormat: two object arguments and no result.
/// </summary>
delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate bool _JniMarshal_PPLL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
delegate bool _JniMarshal_PPLJ_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1);
delegate bool _JniMarshal_PPLLJ_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, long p2);
delegate void _JniMarshal_PPILJZ_V (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, long p2, bool p3);
delegate void _JniMarshal_PPLILJZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, long p3, bool p4);
/// <summary>
/// Shape of resample(ShortBuffer, int, ShortBuffer, int, int): after the two P slots come L I L I
/// I, then V for void.
/// </summary>
delegate void _JniMarshal_PPLILII_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, IntPtr p2, int p3, int p4);
delegate void _JniMarshal_PPLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
delegate long _JniMarshal_PPJ_J (IntPtr jnienv, IntPtr klass, long p0);
delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate long _JniMarshal_PPLJ_J (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1);
/// <summary>
/// Shape of writeTrack: track type, byte buffer and buffer info, all object handles.
/// </summary>
delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
delegate void _JniMarshal_PPLLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2);
