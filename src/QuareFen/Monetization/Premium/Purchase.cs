/*
 * Describes a purchase by a storage tier number and a storage size.
 */
namespace QuareFen.Monetization.Premium;

public class Purchase
{
    public int StorageTier { get; set; }

    public long StorageSize { get; set; }
}
