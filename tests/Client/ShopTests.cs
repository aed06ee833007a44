/*
 * Integration tests that drive the game client against an in-process server through a GameSession
 * and check that each shop purchase changes both the client's player and the server's stored
 * player. Each test enters the military base, or signs in through a helper, and then gets a
 * product or an operation and triggers it. It then runs frames with RunUntil until a flag or
 * captured answer is set, and compares money, resources and subscription state on both sides. The
 * private helpers at the end share one pattern: subscribe to an event, send, and run frames until
 * the captured value changes. Store purchases credit only after
 * GoogleIABStandIn.MarkNextPurchasePaid has been called for the product.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logic;
using Dranera.PocketTroopers.Networking.Rest;
using Dranera.Unity.Common.Networking;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests share no state: each one builds its own GameSession and disposes it at the end of its
/// using block.
/// </summary>
public class ShopTests
{
    [Fact]
    public void AResourceProductAndAChestAreBoughtWithGoldAndTheirContentIsAdded()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var player = session.Game.Player;
            var stored = session.Server.Players.Single();
            var config = session.Server.Config;
            // The manager is built over the player and the shop component, and Update is called
            // before GetProducts is read.
            var products = new PlayerResourceShopProductsManager(player, session.Game.ComponentContainer.GetComponent<IShopComponent>());
            products.Update();
            // Single throws unless exactly one product sells the Cash resource.
            var cash = products.GetProducts().OfType<PlayerResourceShopProduct>().Single(product => product.Resource == PlayerResourceType.Cash);
            var before = player.Money;
            Acquire(session, cash);

            // The expected cash content comes from the configured "cash" price, converted the same
            // way: its Real part passed to GetGoldPriceInCash together with the strong box's daily
            // cash income rounded to an int. The expectation therefore changes with the player's
            // DayIncomeCash.
            var price = config.ResourceProducts.Single(item => item.Id == "cash").Price;
            int cashContent = config.BasicPricesConfig.GetGoldPriceInCash(price.Real, (int)Math.Round(player.StrongBox.DayIncomeCash));
            // Money is built as (real, virtual). The product costs its price and adds cashContent
            // as the virtual part, and the server's stored money must equal the client's.
            Assert.Equal(before - price + new Money(0, cashContent), player.Money);
            Assert.Equal(player.Money, stored.Money);

            // The baseline is taken again so that the chest checks measure only the chest
            // purchase.
            before = player.Money;
            int skillPoints = player.SkillPoints;
            var rewards = BuyChest(session, "basic_paid").RewardsSummary;
            price = config.ChestProvidersConfig.UnlimitedPaidChestProviders.Single(item => item.Id == "basic_paid").ChestPrice.Money;

            // The basic paid chest is expected to grant exactly 50 skill points and some cash. The
            // cash amount varies, so the money check uses rewards.Money and not a fixed number.
            Assert.Equal(50, rewards.SkillPoints);
            Assert.True(rewards.Money.Virtual > 0);
            Assert.Equal(before - price + rewards.Money, player.Money);
            Assert.Equal(skillPoints + 50, player.SkillPoints);
            Assert.Equal(player.Money, stored.Money);
            Assert.Equal(player.SkillPoints, stored.SkillPoints);
        }
    }

    [Fact]
    public void ASoldierExperiencePackIsBoughtWithGoldAndTheClientGetsTheExperienceTheServerCredited()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var player = session.Game.Player;
            // Exactly one configured resource product gives soldier experience, and its Data holds
            // the amount, which is cast to int below.
            var pack = session.Server.Config.ResourceProducts.Single(item => item.ResourceType == ResourceType.SoldierXP);
            var products = new PlayerResourceShopProductsManager(player, session.Game.ComponentContainer.GetComponent<IShopComponent>());
            products.Update();
            // The client product is matched by its display name: the config Name translated
            // through the "ProductInfo" table.
            var product = products.GetProducts().Single(item => item.Name == Loc.GetTranslation("ProductInfo", pack.Name));
            int experience = player.Resources.SoldierXP;
            var before = player.Money;
            Acquire(session, product);

            var stored = session.Server.Players.Single();
            Assert.Contains(pack.Data.ToString(), product.ProductDescription);
            // Comparing two arrays lets one assertion cover both effects: experience grows by Data
            // while money drops by Price.
            Assert.Equal(new object[] { experience + (int)pack.Data, before - pack.Price }, new object[] { player.Resources.SoldierXP, player.Money });
            Assert.Equal(new object[] { stored.SoldierXP, stored.Money }, new object[] { player.Resources.SoldierXP, player.Money });
        }
    }

    [Fact]
    public void AnUnpaidStorePurchaseGrantsNothingAndAPaidOneIsConfirmedAndCredited()
    {
        using (var session = new GameSession())
        {
            var shop = SignInWithStore(session);
            var player = session.Game.Player;
            var stored = session.Server.Players.Single();
            var purchase = session.Server.Config.Purchases.First();
            var before = player.Money;
            bool credited = false;
            shop.InAppPurchaseSucceded += () => credited = true;

            // This first purchase is not marked paid. Nothing should happen, so a fixed 30 frames
            // are run instead of waiting on a condition.
            shop.MakePurchase(purchase.ProductId);
            EngineLoop.RunFrames(30);

            Assert.False(credited);
            Assert.Equal(before, player.Money);
            Assert.Equal(0, stored.IAPCount);

            // Only after the purchase is marked paid does the second attempt credit. GoldContent
            // arrives as the real part, and IAPCount counts the one credited purchase.
            GoogleIABStandIn.MarkNextPurchasePaid(purchase.ProductId);
            shop.MakePurchase(purchase.ProductId);
            session.RunUntil(() => credited, "the paid purchase credited");

            Assert.Equal(before + new Money(purchase.GoldContent, 0), player.Money);
            Assert.Equal(player.Money, stored.Money);
            Assert.Equal(1, stored.IAPCount);
        }
    }

    [Fact]
    public void TheResourcesShopListsTheStoresGoldPackBeforeTheCashAndStarPacks()
    {
        using (var session = new GameSession())
        {
            // The store's purchases must be loaded before the shop is built, or the gold pack has
            // no listing.
            SignInWithStore(session);
            // Each item's ProductInfo is cast to ResourceProductInfo, so an item holding another
            // kind of info makes the cast throw.
            var items = BuildResourcesShop().GetComponentsInChildren<ShopProductItemView>().Select(item => (ResourceProductInfo)item.ProductInfo).ToArray();

            // The first item must be the first configured store purchase, flagged as in-app.
            Assert.Equal(new object[] { session.Server.Config.Purchases.First().ProductId, true }, new object[] { items[0].ProductId, items[0].IsInAppPurchase });
            // Distinct keeps first-seen order. This checks that the items appear grouped as gold,
            // then cash, then skill points, with no other resource.
            Assert.Equal(new[] { PlayerResourceType.Gold, PlayerResourceType.Cash, PlayerResourceType.SkillPoints }, items.Select(item => item.Resource).Distinct());
        }
    }

    [Fact]
    public void APacksInfoTellsTheGoldOfItsPurchaseGrownByTheRevenueMultiplier()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var purchase = session.Server.Config.Purchases.First();
            // The store listing is built by hand: product id, two names, a formatted price and a
            // currency code.
            var listing = new PurchaseRepresentationData(purchase.ProductId, "XmasPack", "XmasPack", "0.99 USD", "USD");
            var pack = new XmasPackProduct(new InAppPurchaseShopProduct(null, null, null, session.Game.Player, listing, purchase), "XmasPack");

            // The assembler is given a revenue multiplier of 1.5.
            var info = new XmasPackProductInfoAssembler(new GameConfigProvider(), 1.5).GetXmasPackProductInfo(pack);

            // The expected gold uses integer arithmetic, GoldContent * 3 / 2. For example, 15 gold
            // gives 45 / 2 = 22.
            Assert.Equal(string.Format(Loc.GetTranslation("ProductInfo", "{0} coins"), purchase.GoldContent * 3 / 2), info.ContentDescription);
            Assert.Equal(new object[] { pack.Name, pack.FormatedPrice, true }, new object[] { info.Name, info.PriceText, info.IsInAppPurchase });
        }
    }

    [Fact]
    public void AVipSubscriptionIsBoughtAndShowsOnThePlayer()
    {
        using (var session = new GameSession())
        {
            // The player restarts with 100 gold, and PowerUps must yield exactly one VIP product.
            var player = SignInWithGold(session, 100);
            var vip = PowerUps(player).Single();
            var before = player.Money;
            Acquire(session, vip);

            var config = session.Server.Config.VipSubscriptionsConfig.Single();
            Assert.True(player.VipSubscription.IsActive);
            Assert.Equal(config.Id, player.VipSubscription.Id);
            // One minute of slack allows for the time that passes while frames run.
            Assert.InRange(player.VipSubscription.TimeRemaining, config.Duration - TimeSpan.FromMinutes(1), config.Duration);
            // A first subscription is charged the regular price.
            Assert.Equal(before - config.RegularPrice, player.Money);
            Assert.Equal(config.Id, session.Server.Players.Single().VipSubscription.Id);
        }
    }

    [Fact]
    public void ARewardedVideoIsWatchedFromItsViewAndItsGoldClaimedWithInputLeftFree()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var player = session.Game.Player;
            var products = new PlayerResourceShopProductsManager(player, session.Game.ComponentContainer.GetComponent<IShopComponent>());
            products.Update();
            var before = player.Money;
            // The view is built by hand. Its priceLabel, descriptionLabel and productPicture
            // fields are filled before Initialize receives the single advertisement product.
            var view = SceneBuilder.Add<AdvertisementShopProductView>("AdvertisementProduct");
            view.Set("priceLabel", Label(view)).Set("descriptionLabel", Label(view)).Set("productPicture", SceneBuilder.Add<UITexture>("Picture", view.transform));
            view.Initialize(products.GetProducts().OfType<AdvertisementShopProduct>().Single());

            // The click is simulated by sending OnClick to the view's object through UICamera.
            // Frames then run until the money changes.
            UICamera.Notify(view.gameObject, "OnClick", null);
            session.RunUntil(() => player.Money != before, "the video's reward claimed");

            // The expected reward is GoldRewardMax from an AdConfigurationBase built over the
            // server config, added as the real part.
            Assert.Equal(before + new Money(new AdConfigurationBase(session.Server.Config).GoldRewardMax, 0), player.Money);
            Assert.Equal(player.Money, session.Server.Players.Single().Money);
            // The progress HUD must not keep blocking input after the reward is claimed.
            Assert.False(PersistentGenericSingleton<ProgressHUD>.Instance.IsInputBlocked);
        }
    }

    [Fact]
    public void APurchaseWithoutEnoughGoldIsNotOfferedAndTheServerRefusesIt()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var player = session.Game.Player;
            var vip = PowerUps(player).Single();
            var before = player.Money;

            // The freshly entered player is expected not to afford the subscription, so the
            // product is not offered.
            Assert.False(vip.CanAcquire());

            ResponseErrorEventArgs refused = null;
            // The operation is sent directly, past the client's CanAcquire check, so that the
            // server's own refusal is exercised.
            var operation = session.Game.ComponentContainer.GetComponent<PlayerComponent>().AddVipSubscription(session.Server.Config.VipSubscriptionsConfig.Single().Id);
            operation.Failed += e => refused = e;
            operation.Send();
            session.RunUntil(() => refused != null, "the refusal");

            // The refusal must arrive as an API error and leave the money and the subscription
            // unchanged on both sides.
            Assert.Equal(ResponseErrorType.ApiError, refused.ErrorType);
            Assert.False(player.VipSubscription.IsActive);
            Assert.Equal(before, player.Money);
            Assert.Equal(before, session.Server.Players.Single().Money);
            Assert.Null(session.Server.Players.Single().VipSubscription);
        }
    }

    [Fact]
    public void AReceiptCreditedBeforeOrNotSignedByTheStoreIsRefused()
    {
        using (var session = new GameSession())
        {
            var shop = SignInWithStore(session);
            var player = session.Game.Player;
            var productId = session.Server.Config.Purchases.First().ProductId;
            // The receipt the store returned is captured from the static purchaseSucceededEvent so
            // it can be replayed. The handler is removed once the credit is seen.
            GooglePurchase paid = null;
            Action<GooglePurchase> keep = purchase => paid = purchase;
            GoogleIABManager.purchaseSucceededEvent += keep;
            bool credited = false;
            shop.InAppPurchaseSucceded += () => credited = true;
            GoogleIABStandIn.MarkNextPurchasePaid(productId);
            shop.MakePurchase(productId);
            session.RunUntil(() => credited, "the paid purchase credited");
            GoogleIABManager.purchaseSucceededEvent -= keep;
            var before = player.Money;

            // Replaying the exact receipt and signature is expected to be refused because the
            // transaction already exists.
            Assert.Equal(PurchaseConfirmationFailureReason.PaymentTransactionExists, Confirm(session, paid.originalJson, paid.signature));
            // Editing the order id inside the JSON while keeping the old signature is expected to
            // be refused as an invalid receipt.
            Assert.Equal(PurchaseConfirmationFailureReason.InvalidPaymentReceipt, Confirm(session, paid.originalJson.Replace(paid.orderId, "another"), paid.signature));
            Assert.Equal(before, session.Server.Players.Single().Money);
            // Neither refused confirmation changes money or the credited purchase count.
            Assert.Equal(1, session.Server.Players.Single().IAPCount);
        }
    }

    [Fact]
    public void ARunningVipSubscriptionIsProlongedForItsDiscountPrice()
    {
        using (var session = new GameSession())
        {
            var player = SignInWithGold(session, 100);
            Acquire(session, PowerUps(player).Single());
            var before = player.Money;
            // The second purchase happens while the first subscription is still running.
            Acquire(session, PowerUps(player).Single());

            var config = session.Server.Config.VipSubscriptionsConfig.Single();
            // The prolongation is charged DiscountPrice and adds a second Duration, again allowing
            // one minute of slack.
            Assert.Equal(before - config.DiscountPrice, player.Money);
            Assert.InRange(player.VipSubscription.TimeRemaining, config.Duration + config.Duration - TimeSpan.FromMinutes(1), config.Duration + config.Duration);
        }
    }

    [Fact]
    public void AFreeProviderSuppliesAChestOncePerTimeoutAndASuppliedChestOpensWithItsRewards()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var chests = session.Game.ComponentContainer.GetComponent<ChestComponent>();
            var stored = session.Server.Players.Single();
            var before = stored.Money;
            int skillPoints = stored.SkillPoints;

            // Send returns null on success. The first supply from the "free" provider succeeds,
            // and an immediate second one fails because its timeout has not passed. Money stays
            // unchanged because the chest is free.
            Assert.Null(Send(session, chests.SupplyChests("free")));
            Assert.NotNull(Send(session, chests.SupplyChests("free")));
            Assert.Equal(before, stored.Money);

            // The supplied basic chest opens once, granting 50 skill points and some cash. A
            // second open fails with no chest left.
            Assert.Null(Send(session, chests.OpenChest(ChestQuality.Basic)));
            Assert.Equal(skillPoints + 50, stored.SkillPoints);
            Assert.True(stored.Money.Virtual > before.Virtual);
            Assert.NotNull(Send(session, chests.OpenChest(ChestQuality.Basic)));
        }
    }

    /// <summary>
    /// Enters the base and waits until the store's purchases are initialized, then returns the
    /// shop.
    /// </summary>
    private static Shop SignInWithStore(GameSession session)
    {
        session.EnterMilitaryBase();
        session.RunUntil(() => session.Game.Shop.ArePurchasesInitialized, "the store's purchases loaded");
        return session.Game.Shop;
    }

    /// <summary>
    /// Signs in again after the server gave the player this much gold.
    /// </summary>
    private static Player SignInWithGold(GameSession session, int gold)
    {
        session.EnterMilitaryBase();
        // Only the server's stored money is changed, so the client sees the gold only after the
        // restart and sign-in below.
        session.Server.Players.Single().Money = new Money(gold, 0);
        session.Restart();
        // The HostPlayer's Step serves as the RunUntil condition and is called until it returns
        // true.
        session.RunUntil(new HostPlayer("unused").Step, "the military base after signing in");
        return session.Game.Player;
    }

    /// <summary>
    /// The VIP subscription products, as PowerUpShopProductsManager makes them (the manager also adds the arsenal
    /// extra-slots product, whose new-arrival marker reads Arsenal.IsUpgradeRequirementSatisfied).
    /// </summary>
    private static ShopProduct[] PowerUps(Player player)
    {
        // One VIP product is built from each subscription config that the GameConfigProvider
        // returns.
        return new GameConfigProvider().GetVipSubscriptionConfigs().Select(config => new VipSubscriptionShopProduct(player, player, config)).ToArray();
    }

    private static void Acquire(GameSession session, ShopProduct product)
    {
        bool acquired = false;
        // The flag is set from the product's AcquireSucceeded event, and RunUntil names the
        // product type in its description.
        product.AcquireSucceeded += acquired_ => acquired = true;
        product.Acquire();
        session.RunUntil(() => acquired, product.GetType().Name + " acquired");
    }

    /// <summary>
    /// Buys the provider's chests as the chest rewards join them: the operation's rewards go to ChestRewards,
    /// whose listener collects them.
    /// </summary>
    private static PlayerRewards BuyChest(GameSession session, string providerId)
    {
        PlayerRewards received = null;
        // The listener keeps the rewards and collects them.
        session.Game.ChestRewards.RewardReceived += rewards =>
        {
            received = rewards;
            rewards.Collect();
        };
        var operation = session.Game.ComponentContainer.GetComponent<ChestComponent>().BuyChest(providerId);
        // On success, the operation's profile data and rewards are handed to ChestRewards, which
        // raises RewardReceived for the listener above.
        operation.Succeeded += e => session.Game.ChestRewards.AddRewards(e.PlayerProfileData, e.Rewards);
        operation.Send();
        session.RunUntil(() => received != null, "the chest's rewards");
        return received;
    }

    /// <summary>
    /// The resources shop's presenter and its list, built inactive so that its fields are filled before it wakes, as
    /// a scene file's would be; it makes its item views from the item prefab.
    /// </summary>
    private static ResourceShopViewPresenter BuildResourcesShop()
    {
        var root = new GameObject("ResourcesShop");
        // The root starts inactive so that the Set calls below fill the fields before the
        // components wake.
        root.SetActive(false);
        var item = SceneBuilder.Add<ShopProductItemView>("Item", root.transform);
        item.Set("priceLabel", Label(item)).Set("nameLabel", Label(item)).Set("contentLabel", Label(item));
        var shop = SceneBuilder.Add<ResourceShopViewPresenter>("Presenter", root.transform);
        var list = SceneBuilder.Add<UIScrollView>("List", shop.transform);
        list.gameObject.AddComponent<UIPanel>();
        // No additional prefabs are given, so only the item prefab is used for item views.
        shop.Set("draggablePanel", list).Set("scrollListPositionProvider", SceneBuilder.Add<UIScrollBar>("ScrollBar", root.transform))
            .Set("listGrid", SceneBuilder.Add<UIGrid>("Grid", list.transform)).Set("poolPivot", SceneBuilder.Add<Transform>("Pool", root.transform))
            .Set("itemViewPrefab", item.gameObject).Set("additionalPrefabs", new GameObject[0])
            .Set("screenBlockInputCollider", SceneBuilder.Add<BoxCollider>("InputBlock", root.transform)).Set("dragAreaCollider", SceneBuilder.Add<BoxCollider>("DragArea", root.transform));
        // Activating the root and running one frame lets the presenter create its item views
        // before it is returned.
        root.SetActive(true);
        EngineLoop.RunFrames(1);
        return shop;
    }

    private static UILabel Label(Component parent)
    {
        return SceneBuilder.Add<UILabel>("Label", parent.transform);
    }

    private static PurchaseConfirmationFailureReason? Confirm(GameSession session, string json, string signature)
    {
        PurchaseConfirmationFailureReason? refused = null;
        // The confirmation payload is a two-element JSON array: the receipt JSON and its
        // signature.
        var operation = session.Game.ComponentContainer.GetComponent<IShopComponent>().ConfirmInAppPurchase(new JSONSerializer().Serialize(new object[] { json, signature }), null);
        // Only a refusal sets the result, so this helper is for receipts expected to be refused.
        operation.ConfirmationRefused += reason => refused = reason;
        operation.Send();
        session.RunUntil(() => refused != null, "the confirmation refused");
        return refused;
    }

    /// <summary>
    /// Sends the operation and returns its failure, or null when it succeeded.
    /// </summary>
    private static ResponseErrorEventArgs Send<T>(GameSession session, IAsyncOperation<T> operation)
    {
        bool done = false;
        ResponseErrorEventArgs failure = null;
        // Both events set done, so RunUntil ends on either answer, and failure is still null after
        // a success.
        operation.Succeeded += e => done = true;
        operation.Failed += e =>
        {
            failure = e;
            done = true;
        };
        operation.Send();
        session.RunUntil(() => done, "the answer");
        return failure;
    }
}
