/*
 * Runs the whole web app in memory and checks the FAQ import and export endpoints end to end. It
 * builds workbooks with NPOI, posts them as multipart uploads and reads back the JSON or xlsx
 * replies. The class fixture shares one app, and so one in-memory store, across all tests, so each
 * test uses fresh application ids.
 */
using GALREVAN.Dictionary.Business;
using GALREVAN.Dictionary.Entities;
using GALREVAN.Framework.Common;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace GALREVAN.Dictionary.Tests
{
    /// <summary>
    /// Drives the import and export endpoints of the service as Program.cs joins it.
    /// </summary>
    public class FaQImportExportServiceTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> _factory;
        private readonly HttpClient _client;

        public FaQImportExportServiceTests(WebApplicationFactory<Program> factory)
        {
            _factory = factory;
            // The client and _factory.Services belong to one host, so questions saved directly
            // through the singleton service are seen by the endpoints.
            _client = factory.CreateClient();
        }

        [Fact]
        public async Task ImportSavesTheRowsWithAQuestionAndAnAnswer()
        {
            // The columns are number, question, quick answer, answer, label, publication text,
            // type and language. The third row has neither answer, and the asserts expect it to be
            // dropped.
            HttpResponseMessage response = await Import(Guid.NewGuid(),
                new[] { "1", "Giờ mở cửa?", "8h", "<p>8h</p>", "Chung", "Công khai", "hours", "vi" },
                new[] { "2", "Phí?", "", "Miễn phí", "", "Không công khai", "", "en" },
                new[] { "3", "Chưa trả lời?", "", "", "", "công khai", "", "vi" });

            // The import reply is read as the saved page. The second row's blank type is expected
            // back as default.
            QuestionAnswer[] questions = (await response.Content.ReadFromJsonAsync<Pagination<QuestionAnswer>>()).Content.ToArray();
            Assert.Equal(new[] { "Giờ mở cửa?", "Phí?" }, questions.Select(x => x.Question));
            Assert.Equal(new[] { true, false }, questions.Select(x => x.IsPublished));
            Assert.Equal(new[] { "hours", "default" }, questions.Select(x => x.Type));
            Assert.Equal("vi", questions[0].LanguageCode);
            Assert.Equal("Chung", Assert.Single(questions[0].LabelsObjs).ObjectName);
        }

        [Fact]
        public async Task ExportListsEveryQuestionOfTheApplicationWhateverItsState()
        {
            Guid applicationId = Guid.NewGuid();
            await Import(applicationId,
                new[] { "1", "Giờ mở cửa?", "8h", "<p>Từ 8h &amp; đến 17h</p>", "Chung", "Công khai", "", "vi" },
                new[] { "2", "Phí?", "", "Miễn phí", "", "", "", "en" });
            // Questions under another application must not appear in this export.
            await Import(Guid.NewGuid(), new[] { "1", "Câu hỏi khác?", "", "Có", "", "", "", "vi" });
            // This question is seeded without import, so it has no answer and IsPublished stays
            // false.
            await _factory.Services.GetRequiredService<IFaQsService>()
                .SaveAsync(applicationId, "default", new QuestionAnswer { Question = "Chưa trả lời?" }, Guid.Empty);

            // Although isPublished=true is passed, the asserts expect all three questions,
            // published or not.
            string url = $"/api/v1/dictionary/{applicationId}/faqs/export?isPublished=true";
            byte[] exported = await _client.GetByteArrayAsync(url);
            ISheet sheet = new XSSFWorkbook(new MemoryStream(exported)).GetSheetAt(0);

            // LastRowNum is zero-based, so 3 means the header row plus three question rows.
            Assert.Equal(3, sheet.LastRowNum);
            // The HTML answer is expected as plain text, with its tags removed and the entity
            // decoded.
            Assert.Equal(new[] { "1", "Giờ mở cửa?", "8h", "Từ 8h & đến 17h", "Chung", "Công khai" }, Cells(sheet, 1));
            Assert.Equal(new[] { "2", "Phí?", "", "Miễn phí", "", "Không công khai" }, Cells(sheet, 2));
            // The unanswered question is expected with placeholder answer text and the unpublished
            // label.
            Assert.Equal(new[] { "3", "Chưa trả lời?", "", "Chưa có câu trả lời", "", "Không công khai" }, Cells(sheet, 3));
            // Column F of the last row checks the cell style: thin borders on all four edges and
            // the Times New Roman font.
            ICellStyle style = sheet.GetRow(3).GetCell(5).CellStyle;
            Assert.Equal(new[] { BorderStyle.Thin, BorderStyle.Thin, BorderStyle.Thin, BorderStyle.Thin },
                new[] { style.BorderLeft, style.BorderRight, style.BorderTop, style.BorderBottom });
            Assert.Equal("Times New Roman", style.GetFont(sheet.Workbook).FontName);

            // An application with no questions is expected to export an empty body.
            Assert.Empty(await _client.GetByteArrayAsync($"/api/v1/dictionary/{Guid.NewGuid()}/faqs/export"));

            // Re-importing the export into a new application keeps all three rows, as the third
            // now has answer text.
            Pagination<QuestionAnswer> reimported = await (await Upload(Guid.NewGuid(), exported)).Content.ReadFromJsonAsync<Pagination<QuestionAnswer>>();
            Assert.Equal(new[] { true, false, false }, reimported.Content.Select(x => x.IsPublished));

            // Twenty parallel exports must all answer 200, which runs the locked store under
            // concurrent reads.
            HttpResponseMessage[] concurrent = await Task.WhenAll(Enumerable.Range(0, 20).Select(_ => _client.GetAsync(url)));
            Assert.All(concurrent, x => Assert.Equal(HttpStatusCode.OK, x.StatusCode));
        }

        [Fact]
        public async Task ImportAnswers400ForAnEmptyOrUnreadableFile()
        {
            // The exception from an empty upload reaches the client as a 400 whose body is its
            // message.
            HttpResponseMessage empty = await Upload(Guid.NewGuid(), Array.Empty<byte>());
            Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
            Assert.Equal("File không hợp lệ.", await empty.Content.ReadAsStringAsync());

            HttpResponseMessage unreadable = await Upload(Guid.NewGuid(), Encoding.UTF8.GetBytes("not a workbook"));
            Assert.Equal(HttpStatusCode.BadRequest, unreadable.StatusCode);
            Assert.StartsWith("Lỗi khi đọc file Excel", await unreadable.Content.ReadAsStringAsync());
        }

        private static string[] Cells(ISheet sheet, int row)
        {
            // Reads columns A to F of a row as trimmed text. A missing row or cell throws and
            // fails the test.
            return Enumerable.Range(0, 6).Select(column => sheet.GetRow(row).GetCell(column).ToString().Trim()).ToArray();
        }

        /// <summary>
        /// Uploads a workbook whose first sheet holds a header row, then the given rows from column A.
        /// </summary>
        private async Task<HttpResponseMessage> Import(Guid applicationId, params string[][] rows)
        {
            XSSFWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            // Row 0 is a header with only column B set, so question rows start at row 1.
            sheet.CreateRow(0).CreateCell(1).SetCellValue("Câu hỏi");
            for (int row = 0; row < rows.Length; row++)
            {
                IRow excelRow = sheet.CreateRow(row + 1);
                for (int column = 0; column < rows[row].Length; column++)
                {
                    excelRow.CreateCell(column).SetCellValue(rows[row][column]);
                }
            }
            MemoryStream stream = new MemoryStream();
            workbook.Write(stream);
            HttpResponseMessage response = await Upload(applicationId, stream.ToArray());
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response;
        }

        private Task<HttpResponseMessage> Upload(Guid applicationId, byte[] file)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            // The part name matches the endpoint's file parameter. No X-User-Id header is sent, so
            // the user id is Guid.Empty.
            form.Add(new ByteArrayContent(file), "file", "faq.xlsx");
            return _client.PostAsync($"/api/v1/dictionary/{applicationId}/faqs/import", form);
        }
    }
}
