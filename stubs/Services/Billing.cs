// Stands in for the framework's game service (in-app billing). No billing service is reached:
// a purchase request is printed and answered unpaid. Only a test's own call,
// GameService.CompletePurchaseForTest, makes a purchase succeed.
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework.XNA.GameServiceModels;

namespace AEMobile.Android.GameFramework
{
    public class PurchasedProperty
    {
        public string Name { get; set; }
        public string Order { get; set; }
        public List<Goods> GoodsList { get; set; } = new List<Goods>();
    }
}

namespace AEMobile.Android.GameFramework.XNA.GameServiceModels
{
    public class Goods
    {
        public int Id { get; set; }
        public double Amount { get; set; }
    }
}

namespace AEMobile.Android.GameFramework.XNA
{
    public class GameServiceResult
    {
        public Exception Error { get; set; }
        public object State { get; set; }
    }

    public static class GameService
    {
        public static int moneyMount;

        public static void Initialize(int appId, int appKey, bool flag1, bool flag2)
        {
            Console.WriteLine("[GameService] Initialize " + appId + ", " + appKey + " (no billing service here)");
        }

        public static void Purchase(string productName, Action<GameServiceResult> completed)
        {
            Console.WriteLine("[GameService] Purchase " + productName + ": unpaid (no billing service here)");
            completed(new GameServiceResult { Error = new InvalidOperationException("Not paid: no billing service here.") });
        }

        public static void CompletePurchaseForTest(PurchasedProperty property)
        {
            Console.WriteLine("[GameService] Purchase completed by a test: " + property.Name);
            AEGame.Current.OnPropertyUsed(property);
        }
    }
}
