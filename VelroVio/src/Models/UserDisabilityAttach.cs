namespace VelroVio.Models
{
    /// <summary>
    /// An attachment of a disability request: FileExt is lower case with its dot.
    /// </summary>
    public class UserDisabilityAttach
    {
        public string FileName { get; set; }
        public string FileExt { get; set; }
        public string Base64 { get; set; }
    }
}
