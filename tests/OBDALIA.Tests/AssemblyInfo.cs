using Xunit;

// Crypto, EncryptedSerializer, Localization and DataCache keep static state, and LoggerTests swaps
// Console.Out: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
