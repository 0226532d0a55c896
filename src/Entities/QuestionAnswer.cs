using GALREVAN.Framework.Entities;
using System.Collections.Generic;

namespace GALREVAN.Dictionary.Entities
{
    /// <summary>
    /// A question of an application's FAQ with its answers, labels and publication state.
    /// </summary>
    public class QuestionAnswer
    {
        public string Question { get; set; }
        public string QuickAnswer { get; set; }
        public string Answer { get; set; }
        public string LanguageCode { get; set; }
        public string Type { get; set; }
        public List<LabelsObj> LabelsObjs { get; set; }
        public bool IsPublished { get; set; }
    }
}
