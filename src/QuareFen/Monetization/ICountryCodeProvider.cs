/*
 * Asynchronously gives a country code, or null, for the country user property.
 */
#nullable enable
using System.Threading.Tasks;

namespace QuareFen.Monetization;

public interface ICountryCodeProvider
{
    Task<string?> Provide();
}
