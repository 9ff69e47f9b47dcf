/*
 * Holds sign-in state and account; IsLogged false gives logged_in no.
 */
#nullable enable
namespace QuareFen.MSConnect.Data;

public class User
{
    public bool IsLogged { get; set; }

    public string? Account { get; set; }
}
