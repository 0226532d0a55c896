namespace GALREVAN.Dictionary.Models
{
    /// <summary>
    /// Filters a question list: by publication state when IsPublished is set, and to at most
    /// PageSize questions when PageSize is above 0.
    /// </summary>
    public class FaqQueryModel
    {
        public bool? IsPublished { get; set; }
        public int PageSize { get; set; }
    }
}
