namespace LorvoRix.Common { internal static class Placeholder {} }
