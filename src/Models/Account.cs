namespace EvnoFen.Models
{
    /// <summary>
    /// The logged-in user (Module_Main.loginUser); null while nobody is logged in.
    /// </summary>
    public class Account
    {
    }
}
