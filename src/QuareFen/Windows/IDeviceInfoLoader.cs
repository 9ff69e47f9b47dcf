/*
 * Loads a DeviceInfo2 snapshot of this device and its install source.
 */
namespace QuareFen.Windows;

public interface IDeviceInfoLoader
{
    DeviceInfo2 Load();
}
