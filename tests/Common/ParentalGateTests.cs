/*
 * Checks the parental gate's star taps: three taps on the target star unlock it, and a tap on any
 * other star fires the failure event. Open fills the star and target colour lists before the
 * presenter is built. It then gives the presenter a model whose unlock action the tests count.
 */
using System.Linq;
using Data.Entity;
using JalsaTia.Common.ParentalGate.Domain.Model;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using Xunit;

[Collection("Engine")]
public class ParentalGateTests
{
    static ParentalGatePresenter Open(System.Action onUnlock)
    {
        // Both lists get three entries with keys 0, 1 and 2, so there is always a star other than
        // the target to tap.
        const string stars = "{\"list\":[{\"key\":0},{\"key\":1},{\"key\":2}]}";
        World.Asset<StarImagePairListEntity>(stars);
        World.Asset<TargetColorImagePairListEntity>(stars);
        var presenter = new ParentalGatePresenter.Factory().Create();
        presenter.SetParentalGateModel(new ParentalGateModel(onUnlock, null, "", ""));
        return presenter;
    }

    [Fact]
    public void Three_taps_on_the_target_star_unlock()
    {
        var unlocked = 0;
        var presenter = Open(() => unlocked++);
        var target = presenter.GetTargetColorModel().StarType;
        presenter.TapStar(target);
        presenter.TapStar(target);
        Assert.Equal(0, unlocked);
        presenter.TapStar(target);
        Assert.Equal(1, unlocked);
    }

    [Fact]
    public void A_tap_on_another_star_fails()
    {
        var unlocked = 0;
        var failed = 0;
        var presenter = Open(() => unlocked++);
        presenter.OnUnlockFailureAsObservable().Subscribe(_ => failed++);
        var target = presenter.GetTargetColorModel().StarType;
        presenter.TapStar(target);
        presenter.TapStar(presenter.GetStarModelList().First(x => x.StarType != target).StarType);
        Assert.Equal(1, failed);
        Assert.Equal(0, unlocked);
    }
}
