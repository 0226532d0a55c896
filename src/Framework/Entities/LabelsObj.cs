namespace GALREVAN.Framework.Entities
{
    /// <summary>
    /// A label attached to an object, by id and name.
    /// </summary>
    public class LabelsObj
    {
        public string ObjectId { get; set; }
        public string ObjectName { get; set; }
    }
}
