// Stand-in for the platform's request results (Bralavia.Core.UseCases.Interfaces): only what the module calls.
using System.Collections.Generic;

namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IRequestResult
    {
        bool Success { get; }

        long StatusCode { get; }

        string Message { get; }
    }

    public interface IRequestResult<T> : IRequestResult
    {
        IEnumerable<T> Values { get; }
    }

    public interface IRequestResultBuilder
    {
        void SetSuccess();

        void SetSuccess(long statusCode, string message);

        void SetError(long statusCode, string message = null);
    }

    public interface IRequestResultBuilder<T> : IRequestResultBuilder
    {
        void AddValue(T value);

        void AddValue(IEnumerable<T> values);
    }

    public enum RequestError
    {
        ErrorData = 1
    }

    /// <summary>A result that is built by an interactor and read by its caller. SetSuccess() keeps a status code set before.</summary>
    public class RequestResult : IRequestResult, IRequestResultBuilder
    {
        public bool Success { get; private set; }

        public long StatusCode { get; private set; }

        public string Message { get; private set; }

        public void SetSuccess() { Success = true; }

        public void SetSuccess(long statusCode, string message) { Success = true; StatusCode = statusCode; Message = message; }

        public void SetError(long statusCode, string message = null) { Success = false; StatusCode = statusCode; Message = message; }
    }

    public class RequestResult<T> : RequestResult, IRequestResult<T>, IRequestResultBuilder<T>
    {
        private readonly List<T> values = new List<T>();

        public IEnumerable<T> Values => values;

        public void AddValue(T value) { values.Add(value); }

        public void AddValue(IEnumerable<T> values) { this.values.AddRange(values); }
    }
}
