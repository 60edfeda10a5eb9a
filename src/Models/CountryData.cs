namespace EvnoFen.Models
{
    /// <summary>
    /// One entry of the country catalogue: its name, code, flag image and map position.
    /// </summary>
    public class CountryData
    {
        public string name { get; set; }
        public string code { get; set; }
        public string imagePath { get; set; }
        public double locationX { get; set; }
        public double locationY { get; set; }
    }
}
