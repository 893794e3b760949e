/*
 * Supplies a Unity IAP purchasing module that registers a test IStore with the purchasing binder.
 * The store is held in a static field set by SetTestStore and copied into each module when
 * Instance is called, so setting it afterward does not change modules already created.
 */
using UnityEngine.Purchasing.Extension;

namespace RENNOTIA.Foundation.CALTANEX.Test.Purchasing
{
    /// <summary>
    /// Registers whichever store was last set through SetTestStore under the name "SOLMEVIO Test
    /// Store".
    /// </summary>
    public class TestStoreModule : IPurchasingModule
    {
        private static IStore TEST_STORE = null;

        private IStore testStore;

        private TestStoreModule(IStore testStore)
        {
            this.testStore = testStore;
        }

        public void Configure(IPurchasingBinder binder)
        {
            binder.RegisterStore("SOLMEVIO Test Store", testStore);
        }

        public static TestStoreModule Instance()
        {
            return new TestStoreModule(TEST_STORE);
        }

        public static void SetTestStore(IStore testStore)
        {
            TEST_STORE = testStore;
        }
    }

}
