// Analytics stand-in: records and logs the events that Unity Analytics would send, for this project's callers.
namespace UnityEngine.Analytics
{
    public enum AcquisitionType { Soft, Premium }
}
