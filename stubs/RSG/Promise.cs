// Stand-in for RSG promises (namespace RSG): the included files only import the namespace, so only the promise interface is declared.
namespace RSG
{
    public interface IPromise<PromisedT>
    {
    }
}
