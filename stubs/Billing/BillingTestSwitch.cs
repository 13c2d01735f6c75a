// Not part of any billing plug-in: the one switch that lets a payment succeed, for tests only.

// Stand-in only: off by default; no game code, setting or start turns it on. While it is off, every purchase and payment fails.
public static class BillingTestSwitch
{
    public static bool PaymentsSucceed;
}
