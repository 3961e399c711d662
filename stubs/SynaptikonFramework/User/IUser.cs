// Stands in for the framework's user data (SynaptikonFramework.Interfaces.User).
using System.Collections.Generic;

namespace SynaptikonFramework.Interfaces.User
{
    /// <summary>
    /// The signed-in user as the server describes it; Created is in unix seconds.
    /// </summary>
    public interface IUser
    {
        int Id { get; }
        string Name { get; }
        string Email { get; }
        long Created { get; }
        /// <summary>
        /// The server's statuses, e.g. "Free" or "Premium".
        /// </summary>
        List<string> Statuses { get; }
        bool Debug { get; }
    }
}
