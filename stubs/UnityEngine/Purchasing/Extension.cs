// Stand-in for UnityEngine.Purchasing.Extension (Unity IAP store extension points), written from the game's calls.
namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
    }

    public interface IStoreExtension
    {
    }
}
