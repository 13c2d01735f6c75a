namespace RenleDor.AEX
{
    // What a black hole stage's bonus gave; kept in GameViewModel.bh_reward_getted.
    public enum BHRewardType
    {
        Reward_Diamond,
        Reward_Heart,
        Reward_Lives,
        Reward_Ticket,
        Reward_Tower,
    }
}
