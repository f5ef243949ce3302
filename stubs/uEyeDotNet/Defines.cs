// Part of the stand-in for the uEye .NET camera API: the values that its calls take and give.
namespace uEye.Defines
{
    public enum Status { Success = 0, NO_SUCCESS = -1 }

    public enum DisplayMode { DiB }

    public enum ColorMode { Mono8 }

    public enum TriggerMode { Software }

    public enum DisplayRenderMode { DownScale_1_2 }
}

namespace uEye.Types
{
    /// <summary>
    /// One camera of the list that uEye.Camera.GetCameraList gives.
    /// </summary>
    public struct CameraInformation
    {
        public int CameraID;
        public int DeviceID;
        public string Model;
        public string SerialNumber;
        public bool InUse;
    }
}
