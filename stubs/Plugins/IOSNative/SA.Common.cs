// Stand-in for Stan's Assets iOS Native: SA.Common.Models Result and Error, the outcome its calls report.
namespace SA.Common.Models
{
    public class Error
    {
        public int Code { get; private set; }
        public string Message { get; private set; }
        public Error(int code, string message) { Code = code; Message = message; }
    }

    public class Result
    {
        public Error Error { get; private set; }
        public bool IsSucceeded { get { return Error == null; } }
        public Result() { }
        public Result(Error error) { Error = error; }
    }
}
