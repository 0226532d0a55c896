using System.Collections.Generic;

namespace GALREVAN.Framework.Common
{
    /// <summary>
    /// One page of a list.
    /// </summary>
    public class Pagination<T>
    {
        public List<T> Content { get; set; }
    }
}
