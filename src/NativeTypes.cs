// Native C++ types of the mixed-mode assembly. The managed code reaches them only through pointers,
// so each is an empty value type of the native size where the code shows it.
using System.Runtime.InteropServices;

/// <summary>
/// Size 12 makes sizeof(HotPixel) and pointer steps over an array of them match the native element,
/// though no fields are declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct HotPixel
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct Point
{
}

internal struct Tracking
{
}

/// <summary>
/// Public because the public RotatorEngine constructor takes a pointer to it. A caller can hold one
/// on the stack as default, all zero, and pass its address. The tests treat its bytes as ints and
/// read the step offset at index 7, byte 28.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 76)]
public struct LSIAOCom
{
}

internal struct CameraDriver
{
}

internal struct fb
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct Matrix
{
}

internal struct MaximCameraDriver
{
}

internal struct CaptureInterface2
{
}

internal struct Calibrate
{
}

internal struct Centroid
{
}

internal struct sr
{
}

internal struct tagVARIANT
{
}

internal struct _iobuf
{
}

internal struct Guiding
{
}

internal struct CaptureInterfaceWrapper
{
}

internal struct delegate_base
{
}

internal struct _RTL_CRITICAL_SECTION
{
}

internal struct _ACL
{
}

internal struct HotPixelMap
{
}

internal struct CaptureInterface
{
}

internal struct CDumpContext
{
}

internal struct CArchive
{
}

internal struct StepsPerPixel
{
}

internal struct ST4LimitPoints
{
}

internal struct HINSTANCE__
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct Correction
{
}

internal struct CalibrationParameters
{
}

internal struct AOTrackingException
{
}

internal struct AOGuider
{
}

internal struct AOComException
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct AOCalibrationSample
{
}

internal struct _s__ThrowInfo
{
}

internal struct _SID_IDENTIFIER_AUTHORITY
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct CCDPlugSteadyStarAO
{
}

/// <summary>
/// Global is 0 and Local is 1, by declaration order.
/// </summary>
internal enum CentroidSearchType
{
	Global,
	Local
}

internal enum CentroidSearchAlgorithm
{
}

internal enum _TOKEN_INFORMATION_CLASS
{
}

internal enum __enative_startup_state
{
	/// <summary>
	/// __uninitialized is 0, so a zero-filled state field reads as this member.
	/// </summary>
	__uninitialized
}
