/*
 * Moves FAQ entries between the store and xlsx spreadsheets in both directions, using two
 * libraries. Export reads entries through IFaQsService, fills the first sheet of a per-call copy
 * of a template with Syncfusion XlsIO, and returns the workbook bytes in a MemoryStream. Import
 * reads the first sheet of an upload with NPOI, maps each row to a QuestionAnswer, saves rows that
 * have both a question and an answer, then returns a fresh listing. Export writes columns A–F;
 * import reads columns B–H by zero-based index 1–7, so an exported file read back gets no type or
 * language.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using GALREVAN.Dictionary.Business;
using GALREVAN.Dictionary.Entities;
using GALREVAN.Dictionary.ImportExportBusiness.Constant;
using GALREVAN.Dictionary.Models;
using GALREVAN.Framework.Business;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static GALREVAN.Dictionary.ImportExportBusiness.ExtensionMethods.Helper;



namespace GALREVAN.Dictionary.FaQs.Business
{
    public class FaQImportExportService : IFaQImportExportService
    {
        /// <summary>
        /// Store used both to read entries for export and to save imported rows.
        /// </summary>
        private readonly IFaQsService _faQsRepository;
        /// <summary>
        /// Supplies the web root under which the export template folder lives.
        /// </summary>
        private readonly IWebHostEnvironment _environment;

        public FaQImportExportService(IFaQsService faQsRepository, IWebHostEnvironment environment)
        {
            _faQsRepository = faQsRepository;
            _environment = environment;

        }

        /// <summary>
        /// The user argument is not read; entries come from GetAllAsync with the caller's query
        /// model.
        /// </summary>
        public async Task<MemoryStream> ExportExcelFAQList(Guid applicationId, FaqQueryModel queryModel, RequestUser user)
        {
            // This overrides any published filter the caller set, and it changes the caller's
            // model object.
            queryModel.IsPublished = null;
            List<QuestionAnswer> faqList = (await _faQsRepository.GetAllAsync(applicationId, queryModel)).Content.ToList();

            // The caller owns and disposes this stream; when there are no entries it comes back
            // with zero bytes, not as a blank template.
            MemoryStream memoryStream = new MemoryStream();



            string webRootPath = _environment.WebRootPath;
            string templatePath = Path.Combine(webRootPath, ExcelConstant.Export, "01.Cau_hoi_thuong_gap.xlsx");
            // A new GUID in the name makes the working copy unique to this call.
            string workingCopyPath = Path.Combine(webRootPath, ExcelConstant.Export, $"01.Cau_hoi_thuong_gap_virtual_{Guid.NewGuid()}.xlsx");
            FileStream stream = null;
            ExcelEngine excelEngine = null;
            Syncfusion.XlsIO.IWorkbook workbook = null;
            try
            {
                // The template is copied to a working file of this export alone, so the stored
                // template is never opened or changed and concurrent exports do not clash.
                File.Copy(templatePath, workingCopyPath, true);
                excelEngine = new ExcelEngine();
                stream = new FileStream(workingCopyPath, FileMode.Open);
                excelEngine.Excel.DefaultVersion = ExcelVersion.Xlsx;
                workbook = excelEngine.Excel.Workbooks.Open(stream);
                // Returning here still runs the finally block, so the working copy is deleted.
                if (faqList == null || faqList.Count <= 0)
                {
                    return memoryStream;
                }
                CreateFAQTableRow(workbook, faqList);
                workbook.SaveAs(memoryStream);

                return memoryStream;
            }
            catch (Exception e)
            {
                // Any failure, including a missing template, surfaces as ArgumentException
                // carrying only the original message.
                throw new ArgumentException(e.Message);
            }
            finally
            {
                // Workbook, engine and file stream are released before the delete, because the
                // open stream holds the working copy.
                if (workbook != null)
                    workbook.Close();
                excelEngine?.Dispose();
                stream?.Dispose();
                // File.Copy carries the template's attributes, so clearing them lets Delete remove
                // a read-only copy.
                File.SetAttributes(workingCopyPath, FileAttributes.Normal);
                File.Delete(workingCopyPath);
            }
        }

   
        /// <summary>
        /// Rows are saved one at a time with no rollback here, so if a later row fails, rows saved
        /// before it stay saved.
        /// </summary>
        public async Task<Pagination<QuestionAnswer>> ImportExcelFAQList(Guid applicationId, IFormFile file, RequestUser user)
        {
            // This check sits outside the try, so it raises ArgumentException rather than the
            // wrapped ApplicationException.
            if (file == null || file.Length == 0)
            {
                throw new ArgumentException("File không hợp lệ.");
            }
            try
            {
                using (Stream stream = file.OpenReadStream())
                {



                    NPOI.SS.UserModel.IWorkbook workbook = new XSSFWorkbook(stream, false);
                    ISheet sheet = workbook.GetSheetAt(0);
                    // Row 0 is treated as the header; LastRowNum is a zero-based inclusive index,
                    // so <= reaches the last row.
                    for (int row = 1; row <= sheet.LastRowNum; row++)
                    {
                        // Rows never written in the sheet come back null and are skipped.
                        var excelRow = sheet.GetRow(row);

                        if (excelRow is not null)
                        {

                            // Each row yields one label from column E with a fresh random
                            // ObjectId, so the same name on two rows gets two ids; an exported "A
                            // | B" comes back as one label named "A | B".
                            List<LabelsObj> labelsObjs = new List<LabelsObj>();

                            labelsObjs.Add(new LabelsObj
                            {
                                ObjectId = Guid.NewGuid().ToString(),
                                ObjectName = GetCellString(excelRow, 4)
                            });

                            // Only the text "công khai", ignoring case, marks the entry published;
                            // a blank cell or any other text, including the exported "Không công
                            // khai", gives false.
                            var IsPublish = GetCellString(excelRow, 5);
                            QuestionAnswer fAQImportObject = new QuestionAnswer
                            {
                                Question = GetCellString(excelRow, 1),
                                QuickAnswer = GetCellString(excelRow, 2),
                                Answer = GetCellString(excelRow, 3),
                                LabelsObjs = labelsObjs,
                                LanguageCode =GetCellString(excelRow, 7),
                                Type = !string.IsNullOrEmpty(GetCellString(excelRow, 6)) ? GetCellString(excelRow, 6) : "default",
                                IsPublished = string.Equals(IsPublish, "công khai", StringComparison.OrdinalIgnoreCase)
                            };

                            // Rows without a question or answer are dropped without any error.
                            if (!string.IsNullOrEmpty(fAQImportObject.Question) &&
                              !string.IsNullOrEmpty(fAQImportObject.Answer))
                            {

                                await _faQsRepository.SaveAsync(applicationId, fAQImportObject.Type,fAQImportObject,user.UserId);
                            }
                        }

                    }


                }
                // This returns the application's listing with page size 1000 and no published
                // filter, not only the rows just imported.
                return await _faQsRepository.GetAllAsync(applicationId, new FaqQueryModel { 


                    PageSize = 1000,
                    IsPublished = null
                });

                


            }
            catch (Exception ex)
            {
                throw new ApplicationException("Lỗi khi đọc file Excel: " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the trimmed ToString() of the cell at a zero-based column, or an empty string
        /// when the row or cell is missing.
        /// </summary>
        private string GetCellString(IRow row, int index)
        {
            if (row == null || row.GetCell(index) == null)
            {
                return string.Empty;
            }
            return row.GetCell(index).ToString().Trim();
        }
        /// <summary>
        /// Entry i goes to sheet row i + 2, below the header row, with its 1-based number in column
        /// A; for 3 entries, A2:F4 is styled and numbered 1 to 3.
        /// </summary>
        private void CreateFAQTableRow(Syncfusion.XlsIO.IWorkbook workbook, List<QuestionAnswer> data)

        {
            IWorksheet worksheet = workbook.Worksheets[0];
            IStyle rowStyle = CreateStyleTableRow(workbook);
            // The border and font style covers the whole block, including rows left empty for null
            // entries.
            worksheet.Range[$"A2:F{data.Count + 1}"].CellStyle = rowStyle;
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i] != null)
                {
                    worksheet.Range[$"A{i + 2}"].Text = (i + 1).ToString();
                    worksheet.Range[$"B{i + 2}"].Text = data[i].Question ?? string.Empty;
                    worksheet.Range[$"C{i + 2}"].Text = data[i].QuickAnswer ?? string.Empty;
                    // An empty answer is replaced by placeholder text before the HTML is flattened
                    // to lines.
                    worksheet.Range[$"D{i + 2}"].Text = ConvertHtmlToPlainText(!string.IsNullOrEmpty(data[i].Answer) ? data[i].Answer : "Chưa có câu trả lời") ?? string.Empty;
           
              
                    if (data[i].LabelsObjs != null)
                    {
                        // Null labels and labels without a name are dropped; names "A" and "B"
                        // give "A | B".
                        worksheet.Range[$"E{i + 2}"].Text = string.Join(" | ",
                            data[i].LabelsObjs.Where(x => x != null && x.ObjectName != null).Select(x => x.ObjectName));
                    }
                    else
                    {
                        worksheet.Range[$"E{i + 2}"].Text = string.Empty;
                    }
                    // These exact labels are what the import compares against, so published status
                    // survives a round trip.
                    worksheet.Range[$"F{i + 2}"].Text = data[i].IsPublished ? "Công khai" : "Không công khai";
                }
                else
                {
                    // A null entry still gets its number, so the numbering stays continuous.
                    worksheet.Range[$"A{i + 2}"].Text = (i + 1).ToString();
                    worksheet.Range[$"B{i + 2}"].Text = string.Empty;
                    worksheet.Range[$"C{i + 2}"].Text = string.Empty;
                    worksheet.Range[$"D{i + 2}"].Text = string.Empty;
                    worksheet.Range[$"E{i + 2}"].Text = string.Empty;
                    worksheet.Range[$"F{i + 2}"].Text = string.Empty;
                }
            }
        }
    }
}
