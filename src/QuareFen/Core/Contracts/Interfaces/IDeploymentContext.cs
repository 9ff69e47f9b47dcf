/*
 * Reports how the app is deployed, for the deployment_type param.
 */
namespace QuareFen.Core.Contracts.Interfaces;

public interface IDeploymentContext
{
    DeploymentType DeploymentType { get; }
}
