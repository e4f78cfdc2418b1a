/*
 * Simple holders for a result and, in the two-parameter form, the parameters that produced it;
 * both stay settable after construction.
 */
namespace Tellevex.Kali.Common.Abstractions {
    public class Response<T> {
        public Response(T t) {
            this.Result = t;
        }

        public T Result { get; set; }
    }

    public class Response<P, T> {
        public Response(P p, T t) {
            this.Params = p;
            this.Result = t;
        }

        public P Params { get; set; }
        public T Result { get; set; }
    }
}
