namespace Framework.Transactions
{
    using System;
    using System.Data;

    /// <summary>
    /// Keeps one open context a thread; DataCommand asks it for the handler of its thread.
    /// </summary>
    public static class TransactionContextFactory
    {
        [ThreadStatic]
        private static TransactionContext currentContext;

        public static TransactionContext CreateContext(IsolationLevel isolationLevel)
        {
            currentContext = new TransactionContext(isolationLevel);
            return currentContext;
        }

        /// <summary>
        /// Returns null when no context is open on this thread.
        /// </summary>
        public static ITransactionHandler GetHandler()
        {
            return currentContext;
        }

        internal static void EndContext(TransactionContext context)
        {
            if (currentContext == context)
            {
                currentContext = null;
            }
        }
    }
}
