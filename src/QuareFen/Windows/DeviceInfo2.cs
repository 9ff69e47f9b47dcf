/*
 * Plain holder for device and install details: installation source, OS, Windows version, bitness,
 * maker, model, form factor and screen size.
 */
namespace QuareFen.Windows;

public class DeviceInfo2
{
    public string InstallationSource { get; set; }

    public string OS { get; set; }

    public string WindowsVersion { get; set; }

    /// <summary>
    /// Feeds the os_system_type user property as 64-bit or 32-bit.
    /// </summary>
    public bool Is64BitOS { get; set; }

    public string Manufacturer { get; set; }

    public string Model { get; set; }

    public string Form { get; set; }

    public int ScreenWidth { get; set; }

    public int ScreenHeight { get; set; }
}
