// Stand-in for the maker's framework: turns an exception into an HTTP answer.
using DALTATO.Exceptions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace SharedKernel.Global.Exceptions;

public static class DALTATOException
{
    public static Task<IActionResult> GetException(Exception ex)
    {
        IActionResult result = ex is CustomException
            ? new BadRequestObjectResult(ex.Message)
            : new ObjectResult(ex.Message) { StatusCode = StatusCodes.Status500InternalServerError };
        return Task.FromResult(result);
    }
}
