/*
 * Generic contract exposing a readable and writable Result of the given type.
 */
namespace Tellevex.Kali.Common.Util
{
    public interface IResultAccessor<ResultType>
    {
         ResultType Result { get; set;}
    }
}
