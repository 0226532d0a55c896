using GALREVAN.Dictionary.Business;
using GALREVAN.Dictionary.FaQs.Business;
using GALREVAN.Dictionary.Models;
using GALREVAN.Framework.Business;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<IFaQsService, FaQsService>();
builder.Services.RegisterDictionaryImportExportComponents(builder.Configuration);
WebApplication app = builder.Build();

// What the service throws for the user answers 400 with its message.
app.Use(async (context, next) =>
{
    try
    {
        await next();
    }
    catch (Exception e) when (e is ArgumentException || e is ApplicationException)
    {
        context.Response.StatusCode = StatusCodes.Status400BadRequest;
        context.Response.ContentType = "text/plain; charset=utf-8";
        await context.Response.WriteAsync(e.Message);
    }
});

app.MapGet("/api/v1/dictionary/{applicationId}/faqs/export",
    async (Guid applicationId, bool? isPublished, int? pageSize, HttpRequest request, IFaQImportExportService service) =>
        Results.File((await service.ExportExcelFAQList(applicationId,
                new FaqQueryModel { IsPublished = isPublished, PageSize = pageSize ?? 0 }, GetUser(request))).ToArray(),
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "01.Cau_hoi_thuong_gap.xlsx"));

app.MapPost("/api/v1/dictionary/{applicationId}/faqs/import",
    (Guid applicationId, IFormFile file, HttpRequest request, IFaQImportExportService service) =>
        service.ImportExcelFAQList(applicationId, file, GetUser(request)))
    // An API called with an upload and a user header, not a form of this service's pages.
    .DisableAntiforgery();

app.Run();

// Sign-in is not rebuilt: a plain stand-in takes the user's id from the X-User-Id header.
static RequestUser GetUser(HttpRequest request)
{
    return new RequestUser { UserId = Guid.TryParse(request.Headers["X-User-Id"], out Guid userId) ? userId : Guid.Empty };
}
