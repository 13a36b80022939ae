/// <summary>
/// Callbacks a reward ad reports through its load, show, close, skip and reward stages.
/// </summary>
public abstract class BaseAdHandler
{
    public abstract void OnAdIsLoaded();
    public abstract void OnAdShow();
    public abstract void OnAdFailedToLoad();
    public abstract void OnAdFailedToShow();
    public abstract void OnAdClosed();
    public abstract void OnRewardUser();
    public abstract void OnAdSkipped();

}
