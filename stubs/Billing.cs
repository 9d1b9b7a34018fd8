// Stand-in for the app store's billing, which can't be had here: no store is reached and every
// purchase answers unpaid; only a test's own call may set paid.
using System;

public static class Billing {
	public static bool paid;

	public static bool Purchase(string sku) {
		Console.WriteLine("purchase " + sku + (paid ? " paid" : " unpaid"));
		return paid;
	}
}
