/*
 * Lists deployment kinds; the only member, Exe, is sent as deployment_type.
 */
namespace QuareFen.Core.Contracts.Interfaces;

public enum DeploymentType
{
    Exe
}
