namespace EvnoFen.Models
{
    /// <summary>
    /// A reply of the backend. result is never null, and isExcept is true when the request failed.
    /// </summary>
    public class RepData
    {
        public object result { get; set; } = string.Empty;
        public bool isExcept { get; set; } = false;
    }
}
