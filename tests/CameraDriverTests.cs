using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class CameraDriverTests
{
    /// <summary>
    /// The camera driver writes each report into the plugin block that SetDriver hands it, every
    /// value in its own slot.
    /// </summary>
    [Fact]
    public void ReportsLandInTheirOwnSlotsOfThePluginBlock()
    {
        byte* block = (byte*)Marshal.AllocHGlobal(32);
        Module1.MaximCameraDriver_SetDriver(null, block);

        Module1.MaximCameraDriver_ReportTracking(null, 1.5f, -2.5f, 94, -47, 3);
        Assert.Equal((4096, 1024), (*(short*)(block + 12), *(short*)(block + 14)));
        Assert.Equal((1.5f, -2.5f, 3, (byte)1), (*(float*)(block + 16), *(float*)(block + 20), *(int*)(block + 24), block[28]));

        Module1.MaximCameraDriver_ReportCalibration(null, true, false);
        Assert.Equal((true, false), (*(bool*)(block + 12), *(bool*)(block + 13)));
        Module1.MaximCameraDriver_ReportAutoHome(null, false);
        Assert.False(*(bool*)(block + 12));
        Marshal.FreeHGlobal((IntPtr)block);
    }
}
