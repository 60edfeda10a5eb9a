namespace EvnoFen.Localization
{
    /// <summary>
    /// Names the strings of res.resx (manifest name EvnoFen.Localization.res); Module_Main reads
    /// them through its ResourceManager.
    /// </summary>
    public class res
    {
    }
}
