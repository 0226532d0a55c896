/*
 * Declares the FAQ spreadsheet export, which returns xlsx bytes in a memory stream, and the
 * import, which saves uploaded rows and returns a listing of entries.
 */
using Microsoft.AspNetCore.Http;
using GALREVAN.Dictionary.Entities;
using GALREVAN.Dictionary.Models;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities;

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
namespace GALREVAN.Dictionary.FaQs.Business
{
    public interface IFaQImportExportService
    {
        Task<MemoryStream> ExportExcelFAQList(Guid applicationId, FaqQueryModel queryModel, RequestUser user);

        Task<Pagination<QuestionAnswer>> ImportExcelFAQList(Guid applicationId, IFormFile file, RequestUser user);

    }

}
