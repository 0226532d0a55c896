using GALREVAN.Dictionary.Entities;
using GALREVAN.Dictionary.Models;
using GALREVAN.Framework.Common;
using System;
using System.Threading.Tasks;

namespace GALREVAN.Dictionary.Business
{
    public interface IFaQsService
    {
        /// <summary>
        /// Returns the application's questions in the order saved, filtered by the query model.
        /// </summary>
        Task<Pagination<QuestionAnswer>> GetAllAsync(Guid applicationId, FaqQueryModel queryModel);

        /// <summary>
        /// Keeps the question under its application with the given type.
        /// </summary>
        Task SaveAsync(Guid applicationId, string type, QuestionAnswer questionAnswer, Guid userId);
    }
}
