/*
 * Drives the game with scripted input through Game.Run and checks the course: where coins and oil
 * cans stand and how the chosen car takes them, the spawn rule on a hand-built ground box, the
 * jointed bridge, small follow and rotation behaviours, and the timed screenshot. Each test opens
 * its own Game, reaches a run with RunTests.StartRun when it needs map0, and then inspects live
 * objects through With and the static Global and Drive state. A taken pickup is checked by
 * comparing it with null after it is destroyed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CourseTests
{
    /// <summary>
    /// Scans every object in Engine.Objects and keeps those with a T component, in that list's
    /// order, which later calls to First and Last rely on.
    /// </summary>
    static GameObject[] With<T>() { return Engine.Objects.Where(o => o.GetComponent<T>() != null).ToArray(); }

    [Fact]
    public void CoinsAndOilStandOnTheGroundAndThePlayerCollectsThem()
    {
        using (var game = new Game())
        {
            game.Run(RunTests.StartRun);
            GameObject[] coins = With<Coin20>(), oil = With<Oil>();
            Assert.True(coins.Length > 100);
            Assert.All(coins, c => Assert.Equal(1.8f, c.transform.position.y, 3));
            Assert.All(oil, o => Assert.Equal(2.3f, o.transform.position.y, 3));

            // Coins are built at twice their prefab size: the car's edge reaches just this coin.
            Assert.All(coins, c => Assert.Equal(2, c.transform.localScale.x, 3));
            // Picks a coin with no other pickup from 5.6 units behind it to 0.6 ahead; the count
            // of 1 is the coin itself. With the car placed 2.5 behind that coin, nothing else is
            // within its reach, so any score can only come from this coin.
            GameObject coin = coins.First(c => coins.Concat(oil).Count(n => n.transform.position.x > c.transform.position.x - 5.6f && n.transform.position.x < c.transform.position.x + 0.6f) == 1);
            int worth = coin.GetComponent<Coin20>().CoinMoney;
            // The x is formatted with the invariant culture so the script always gets a dot as the
            // decimal mark; two frames let the contact run and the coin be destroyed.
            game.Run("place v1 " + (coin.transform.position.x - 2.5f).ToString(System.Globalization.CultureInfo.InvariantCulture) + " 0.9\nframes 2");
            Assert.Equal(worth, Global.Score);
            Assert.True(coin == null);
            Assert.True(Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().isPlaying);

            // Starting at half a tank makes the refill from the can at x 200 show as a jump above
            // 0.99, and that can is used up.
            Global.Oil = 0.5f;
            game.Run("place v1 200 0.9\nframes 2");
            Assert.True(Global.Oil > 0.99f);
            Assert.Equal(33, With<Oil>().Length);
        }
    }

    [Fact]
    public void TheCourseSplitsValueIntoCoinsOnGroundOnlyWithOilEveryThirdSegment()
    {
        using (var game = new Game())
        {
            // The only ground is a 500 by 20 box centred at (250, -10), so its top face runs along
            // y 0 from x 0 to 500; the manager spawns its pickups over it on the first frame.
            GameObject ground = new GameObject("Map9");
            ground.layer = 30;
            ground.transform.position = new Vector3(250, -10, 0);
            ground.AddComponent<BoxCollider2D>().size = new Vector2(500, 20);
            new GameObject("PickupManager").AddComponent<PickupManager>();
            game.Run("frames 1");
            // Worth is keyed by clone name, so each coin's CoinMoney must match the prefab it was
            // built from.
            var worth = new System.Collections.Generic.Dictionary<string, int> { { "gold100A(Clone)", 25 }, { "gold200A(Clone)", 200 }, { "gold500A(Clone)", 1000 } };
            Assert.All(With<Coin20>(), c => Assert.Equal(worth[c.name], c.GetComponent<Coin20>().CoinMoney));
            Assert.All(With<Coin20>(), c => Assert.InRange(c.transform.position.x, 50, 500));
            // Cans are expected 150 apart; sorting removes any dependence on spawn order.
            Assert.Equal(new float[] { 50, 200, 350, 500 }, With<Oil>().Select(o => o.transform.position.x).OrderBy(x => x).ToArray());
        }
    }

    [Fact]
    public void OnlyTheSelectedCarCollectsAndACoin100PaysOnCollision()
    {
        using (var game = new Game())
        {
            game.Run(RunTests.StartRun);
            GameObject coin = With<Coin20>().First();
            // A second body named v2 standing on the coin must not take it; only the selected car
            // v1 collects.
            GameObject other = new GameObject("v2");
            other.AddComponent<Rigidbody2D>();
            other.AddComponent<BoxCollider2D>();
            other.transform.position = coin.transform.position;
            game.Run("frames 2");
            Assert.False(coin == null);
            Assert.Equal(0, Global.Score);

            // A Coin100 placed on the car's wheelB must pay 200 through its own collider and then
            // be destroyed.
            GameObject bonus = new GameObject("bonus");
            bonus.AddComponent<CircleCollider2D>();
            bonus.AddComponent<Coin100>();
            bonus.transform.position = GameObject.Find("wheelB").transform.position;
            game.Run("frames 2");
            Assert.Equal(200, Global.Score);
            Assert.True(bonus == null);
        }
    }

    [Fact]
    public void TheBridgeIsBuiltPlankByPlankAndCountsAsGround()
    {
        using (var game = new Game())
        {
            game.Run(RunTests.StartRun);
            BridgeNode[] planks = With<BridgeNode>().Select(o => o.GetComponent<BridgeNode>()).ToArray();
            Assert.Equal(8, planks.Length);
            Assert.All(planks, p => Assert.Equal("BridgePart(Clone)", p.name));
            Assert.All(planks, p => Assert.Equal(5.5f, p.transform.localScale.x, 3));
            // Neighbouring planks are joined both ways with a 0.5 gap, and the two end joints hang
            // from fixed world anchors at x 1000 and 1040.
            for (int i = 0; i < 7; i++)
            {
                Assert.Same(planks[i + 1].GetComponent<Rigidbody2D>(), planks[i].rightJoint.connectedBody);
                Assert.Same(planks[i].GetComponent<Rigidbody2D>(), planks[i + 1].leftJoint.connectedBody);
                Assert.Equal(0.5f, planks[i].rightJoint.distance);
            }
            Assert.Equal(new Vector2(1000, 0), planks[0].leftJoint.connectedAnchor);
            Assert.Equal(new Vector2(1040, 0), planks[7].rightJoint.connectedAnchor);

            // With the coins gone, nothing on the bridge can pay. Dropping the car onto the planks
            // and resting there 60 frames must earn nothing in MoneyAll, as on ground.
            foreach (GameObject coin in With<Coin20>()) UnityEngine.Object.Destroy(coin);
            game.Run("place v1 1020 8\nframes 20\nplace v1 1020 1.1\nframes 40");
            Assert.Equal(0, Drive.MoneyAll);
            // Upside down on a plank the run ends after 13 frames, the same wait as a roof on
            // ordinary ground.
            game.Run("place v1 1020 1.5 180\nframes 13");
            Assert.Equal("GameOver", Global.CurrentUI);
        }
    }

    [Fact]
    public void SmallBehavioursFollowLookKeepFacingClampAndSpin()
    {
        using (var game = new Game())
        {
            game.Run(RunTests.StartRun);
            GameObject target = new GameObject("target");
            GameObject follower = new GameObject("follower");
            follower.transform.position = new Vector3(1, 0, 0);
            follower.AddComponent<Follow>().SetTarget(target);
            new GameObject("looker").AddComponent<Look>().Target = target;
            game.Run("frames 1");
            // Follow keeps the (1, 0) offset it had when its target was set, so the target at (3,
            // 4) puts the follower at (4, 4). Look points its right axis at the target: (3, 4)
            // divided by its length 5.
            target.transform.position = new Vector3(3, 4, 0);
            game.Run("frames 1");
            Assert.Equal(new Vector3(4, 4, 0), follower.transform.position);
            Assert.Equal(new Vector3(0.6f, 0.8f, 0), GameObject.Find("looker").transform.right);

            GameObject parent = new GameObject("parent");
            GameObject child = new GameObject("child");
            child.transform.parent = parent.transform;
            child.AddComponent<FixRotation>();
            LockLocalPosition neck = new GameObject("neck").AddComponent<LockLocalPosition>();
            neck.transform.parent = parent.transform;
            neck.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
            game.Run("frames 1");
            parent.transform.eulerAngles = new Vector3(0, 0, 60);
            neck.transform.localPosition = new Vector3(5, 5, 0);
            game.Run("frames 1");
            Assert.Equal(0, child.transform.eulerAngles.z, 3);
            Assert.Equal(15, neck.transform.localEulerAngles.z, 3);
            Assert.Equal(new Vector3(0, 0, 0), neck.transform.localPosition);
            neck.transform.localEulerAngles = new Vector3(0, 0, 200);
            game.Run("frames 1");
            Assert.Equal(165, neck.transform.localEulerAngles.z, 3);

            // Putting a body on the parent and moving it to ground height at x 100 must end the
            // run through the neck's trigger.
            parent.AddComponent<Rigidbody2D>();
            parent.transform.position = new Vector3(100, 0, 0);
            game.Run("frames 1");
            Assert.True(Drive.CarDeath || Global.CurrentUI == "GameOver");

            Coin20 coin = With<Coin20>().First().GetComponent<Coin20>();
            float before = coin.transform.localEulerAngles.z;
            Oil can = With<Oil>().Last().GetComponent<Oil>();
            // At time scale 1, a coin is expected to turn 4 degrees about z each frame, wrapped
            // into 0 to 360, and a can turns about y.
            Time.timeScale = 1;
            game.Run("frames 1");
            Assert.Equal(Mathf.Repeat(before + 4, 360), coin.transform.localEulerAngles.z, 3);
            Assert.NotEqual(0, can.transform.localEulerAngles.y);
        }
    }

    [Fact]
    public void CameraTestWritesAPngEveryFiveSeconds()
    {
        using (var game = new Game())
        {
            Camera.main.gameObject.AddComponent<CameraTest>().cam = Camera.main;
            string file = Path.Combine(game.Folder, "CutImage.png");
            game.Run("frames 300");
            Assert.False(File.Exists(file));
            game.Run("frames 4");
            // The first four bytes are the start of the PNG signature. Bytes 18 and 19 are the low
            // half of the big-endian IHDR width, so the image must be 360 pixels wide.
            byte[] png = File.ReadAllBytes(file);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4).ToArray());
            Assert.Equal(360, png[19] + 256 * png[18]);
        }
    }
}
