// Stand-in for the app store's billing: answers unpaid; only a test's own call sets paid.
public static class Billing {
	public static bool paid;

	public static bool Purchase(string product) {
		System.Console.WriteLine($"Billing: {product} {(paid ? "paid" : "unpaid")}");
		return paid;
	}
}
