// 003's temp-files service and survey ids are the same classes as Foundation's (010); the callers
// here use Foundation's copy under their own names.
global using ITempFilesService = Foundation.Contracts.ITempFilesService;
global using TempFilesService = Foundation.TempFilesService;
global using AppziIds = Foundation.AppziSurvey.AppziSurveyIds;

namespace Feedback.Util
{
}
