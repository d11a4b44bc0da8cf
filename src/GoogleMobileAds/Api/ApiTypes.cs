/*
 * Defines enums for ad position, gender, native ad type and purchase outcome, plus interfaces for
 * in-app purchases. The interfaces only declare members. A custom purchase exposes its product ID
 * and accepts a PurchaseResolutionType outcome. The default processor receives a result that can
 * be finished, checks SKUs, and supplies an Android public key.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition : int
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }

    public enum Gender : int
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    public enum NativeAdType : int
    {
        CustomTemplate = 0
    }

    public enum PurchaseResolutionType : int
    {
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3
    }

    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }
}
