/*
 * Keeps each application's FAQ entries in memory, in lists keyed by application id and appended in
 * save order. Reads filter by publication state and cap at the page size. All dictionary and list
 * access holds one lock on the dictionary, so the singleton can serve concurrent requests.
 */
using GALREVAN.Dictionary.Entities;
using GALREVAN.Dictionary.Models;
using GALREVAN.Framework.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALREVAN.Dictionary.Business
{
    /// <summary>
    /// The application's FAQ store. No database is named, so it holds the questions in memory for
    /// the life of the service, which registers it as a singleton.
    /// </summary>
    public class FaQsService : IFaQsService
    {
        private readonly Dictionary<Guid, List<QuestionAnswer>> _questions = new Dictionary<Guid, List<QuestionAnswer>>();

        public Task<Pagination<QuestionAnswer>> GetAllAsync(Guid applicationId, FaqQueryModel queryModel)
        {
            lock (_questions)
            {
                // An unknown application reads as an empty list, so Content is never null.
                IEnumerable<QuestionAnswer> content = _questions.GetValueOrDefault(applicationId) ?? new List<QuestionAnswer>();
                if (queryModel.IsPublished.HasValue)
                {
                    content = content.Where(x => x.IsPublished == queryModel.IsPublished.Value);
                }
                // A PageSize of 0 or below means no cap. With five saved and PageSize 2, the first
                // two are returned.
                if (queryModel.PageSize > 0)
                {
                    content = content.Take(queryModel.PageSize);
                }
                // ToList runs the lazy Where and Take inside the lock, before another save can add
                // to the list.
                return Task.FromResult(new Pagination<QuestionAnswer> { Content = content.ToList() });
            }
        }

        public Task SaveAsync(Guid applicationId, string type, QuestionAnswer questionAnswer, Guid userId)
        {
            questionAnswer.Type = type;
            lock (_questions)
            {
                if (!_questions.TryGetValue(applicationId, out List<QuestionAnswer> list))
                {
                    _questions[applicationId] = list = new List<QuestionAnswer>();
                }
                list.Add(questionAnswer);
            }
            return Task.CompletedTask;
        }
    }
}
