/*
 * Turns a base vehicle record and four upgrade records from the game data into the physics setup
 * of a two-wheeled car, then drives it. Start finds the records by name, adds each upgrade's
 * values times its level into the base record, and LoadData copies the sums onto suspension,
 * bodies and friction materials. Update pushes the body with down, forward and back forces, tracks
 * distance and fuel, and ends the run on an empty tank or a fall. FixedUpdate sets wheel motors
 * from Global.CarStatus, pays air-time bonuses from the flag the trigger callbacks keep, and
 * chooses between relive and game over.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Drive : MonoBehaviour
{
    public WheelJoint2D frontWheel;
    public WheelJoint2D backWheel;
    public Rigidbody2D rigid;
    float startX;

    public string BaseName;
    public string Upgrade1Name;
    public int Upgrade1Level;
    public string Upgrade2Name;
    public int Upgrade2Level;
    public string Upgrade3Name;
    public int Upgrade3Level;
    public string Upgrade4Name;
    public int Upgrade4Level;
    public PhysicsMaterial2D LandMaterial;
    float Angle;
    public AudioSource AccelerationSound;
    public AudioSource SkidSound;
    float AngleOld;
    float AngleAll;
    /// <summary>
    /// Base record for BaseName; Start adds the upgrades into it, and every later tuning value is
    /// read from it.
    /// </summary>
    GameDataEditor.GDEvehicleData vehicleData;
    /// <summary>
    /// Records for the four upgrade names, read only in Start as per-level increments.
    /// </summary>
    GameDataEditor.GDEvehicleData up1;
    GameDataEditor.GDEvehicleData up2;
    GameDataEditor.GDEvehicleData up3;
    GameDataEditor.GDEvehicleData up4;
    /// <summary>
    /// True while the car has left the ground triggers; set by the trigger callbacks and read in
    /// FixedUpdate.
    /// </summary>
    bool CarFly;
    /// <summary>
    /// Physics steps spent airborne in the current jump; zeroed on takeoff and while grounded.
    /// </summary>
    int FlyTime;
    /// <summary>
    /// Bonus tier last reached in the air, 1 to 4, or 0 while grounded; static, so it is shared by
    /// every instance.
    /// </summary>
    public static int AddFlyCoin = 0;
    /// <summary>
    /// Counts jumps that reached the first bonus tier; the game-over screen shows it as air time.
    /// </summary>
    public static int MoneyAll;
    float oldSpeed ;
    /// <summary>
    /// Makes the fall check fire only once.
    /// </summary>
    int GameOverState ;
    /// <summary>
    /// 1 while a relive is still allowed, 2 after one has been used.
    /// </summary>
    int Ifrelive = 1;
    int AngleNowAndOld;
    int signal;
    /// <summary>
    /// Physics steps counted since CarDeath was raised; the death is acted on once this passes 10.
    /// </summary>
    public static int TimeV1D;
    int CarFlyTime;
    public static bool CarDeath;
    int FlyTime1;
    void Start()
    {
        
        // Outside the "UI" scene the main camera gets a CameraSpeed component, added if absent,
        // and is pointed at this car.
        if (Application.loadedLevelName != "UI")
        {
            var cameraSpeed = Camera.main.gameObject.GetComponent<CameraSpeed>();
            if (cameraSpeed == null)
            {
                cameraSpeed = Camera.main.gameObject.AddComponent<CameraSpeed>();
            }
            cameraSpeed.drive = this;
        }
        // Upgrade levels come from the saved car when there is one; otherwise the Inspector values
        // stay.
        var car = Global.GetCurrentCar();
        if (car != null)
        {
            Upgrade1Level = car.Level_0;
            Upgrade2Level = car.Level_1;
            Upgrade3Level = car.Level_2;
            Upgrade4Level = car.Level_3;
            // The object named "v1" gets fixed extra levels on top of the saved ones, e.g. a saved
            // Level_0 of 2 becomes an Upgrade1Level of 6.
            if (gameObject.name.Equals("v1"))
            {
                Upgrade1Level = car.Level_0 + 4;
                Upgrade2Level = car.Level_1 + 8;
                Upgrade3Level = car.Level_2 + 2;
                Upgrade4Level = car.Level_3 + 5;
            }
        }
        startX = transform.position.x;
        // Loads the game data and scans the vehicle list for the records whose Name equals one of
        // the five configured names; if a name appears twice, the later entry wins.
        GameDataEditor.GDEDataManager.Init("gde_data", false);
        GameDataEditor.GDEvehiclesData vehicleManager;
        GameDataEditor.DictionaryExtensions.TryGetCustom(GameDataEditor.GDEDataManager.DataDictionary, GameDataEditor.GDEItemKeys.vehicles_vehicleslist, out vehicleManager);
        foreach (GameDataEditor.GDEvehicleData data in vehicleManager.list)
        {
            if(data.Name == BaseName)
            {
                vehicleData = data;
            }
            if (data.Name == Upgrade1Name)
            {
                up1 = data;
            }
            if (data.Name == Upgrade2Name)
            {
                up2 = data;
            }
            if (data.Name == Upgrade3Name)
            {
                up3 = data;
            }
            if (data.Name == Upgrade4Name)
            {
                up4 = data;
            }
        }
        // Each stat becomes base plus the sum of upgrade value times level. Example: base BodyMass
        // 10 and up1.BodyMass 0.5 at level 6, other upgrades 0, gives 10 + 3 = 13. All five
        // records must have been found, since each is read here.
        vehicleData.BackDampingRatio += up1.BackDampingRatio * Upgrade1Level + up2.BackDampingRatio * Upgrade2Level
            + up3.BackDampingRatio * Upgrade3Level + up4.BackDampingRatio * Upgrade4Level;
        vehicleData.BackwardBackWheelSpeed += up1.BackwardBackWheelSpeed * Upgrade1Level + up2.BackwardBackWheelSpeed * Upgrade2Level + up3.BackwardBackWheelSpeed * Upgrade3Level + up4.BackwardBackWheelSpeed * Upgrade4Level;
        vehicleData.BackwardBackWheelTorque += up1.BackwardBackWheelTorque * Upgrade1Level + up2.BackwardBackWheelTorque * Upgrade2Level + up3.BackwardBackWheelTorque * Upgrade3Level + up4.BackwardBackWheelTorque * Upgrade4Level;
        vehicleData.BackwardFrontWheelSpeed += up1.BackwardFrontWheelSpeed * Upgrade1Level + up2.BackwardFrontWheelSpeed * Upgrade2Level + up3.BackwardFrontWheelSpeed * Upgrade3Level + up4.BackwardFrontWheelSpeed * Upgrade4Level;
        vehicleData.BackwardFrontWheelTorque += up1.BackwardFrontWheelTorque * Upgrade1Level + up2.BackwardFrontWheelTorque * Upgrade2Level + up3.BackwardFrontWheelTorque * Upgrade3Level + up4.BackwardFrontWheelTorque * Upgrade4Level;
        vehicleData.BackWheelBounciness += up1.BackWheelBounciness * Upgrade1Level + up2.BackWheelBounciness * Upgrade2Level + up3.BackWheelBounciness * Upgrade3Level + up4.BackWheelBounciness * Upgrade4Level;
        vehicleData.BackWheelFriction += up1.BackWheelFriction * Upgrade1Level + up2.BackWheelFriction * Upgrade2Level + up3.BackWheelFriction * Upgrade3Level + up4.BackWheelFriction * Upgrade4Level;
        vehicleData.BackWheelMass += up1.BackWheelMass * Upgrade1Level + up2.BackWheelMass * Upgrade2Level + up3.BackWheelMass * Upgrade3Level + up4.BackWheelMass * Upgrade4Level;
        vehicleData.BackWheelSuspension += up1.BackWheelSuspension * Upgrade1Level + up2.BackWheelSuspension * Upgrade2Level + up3.BackWheelSuspension * Upgrade3Level + up4.BackWheelSuspension * Upgrade4Level;
        vehicleData.BodyMass += up1.BodyMass * Upgrade1Level + up2.BodyMass * Upgrade2Level + up3.BodyMass * Upgrade3Level + up4.BodyMass * Upgrade4Level;
        vehicleData.BreakBackWheelTorque += up1.BreakBackWheelTorque * Upgrade1Level + up2.BreakBackWheelTorque * Upgrade2Level + up3.BreakBackWheelTorque * Upgrade3Level + up4.BreakBackWheelTorque * Upgrade4Level;
        vehicleData.BreakFrontWheelTorque += up1.BreakFrontWheelTorque * Upgrade1Level + up2.BreakFrontWheelTorque * Upgrade2Level + up3.BreakFrontWheelTorque * Upgrade3Level + up4.BreakFrontWheelTorque * Upgrade4Level;
        vehicleData.CenterOfMasOffset += up1.CenterOfMasOffset *Upgrade1Level + up2.CenterOfMasOffset * Upgrade2Level + up3.CenterOfMasOffset * Upgrade3Level + up4.CenterOfMasOffset * Upgrade4Level;
        vehicleData.ForwardBackWheelSpeed += up1.ForwardBackWheelSpeed * Upgrade1Level + up2.ForwardBackWheelSpeed * Upgrade2Level + up3.ForwardBackWheelSpeed * Upgrade3Level + up4.ForwardBackWheelSpeed * Upgrade4Level;
        vehicleData.ForwardBackWheelTorque += up1.ForwardBackWheelTorque * Upgrade1Level + up2.ForwardBackWheelTorque * Upgrade2Level + up3.ForwardBackWheelTorque * Upgrade3Level + up4.ForwardBackWheelTorque * Upgrade4Level;
        vehicleData.ForwardFrontWheelSpeed += up1.ForwardFrontWheelSpeed * Upgrade1Level + up2.ForwardFrontWheelSpeed * Upgrade2Level + up3.ForwardFrontWheelSpeed * Upgrade3Level + up4.ForwardFrontWheelSpeed * Upgrade4Level;
        vehicleData.ForwardFrontWheelTorque += up1.ForwardFrontWheelTorque * Upgrade1Level + up2.ForwardFrontWheelTorque * Upgrade2Level + up3.ForwardFrontWheelTorque * Upgrade3Level + up4.ForwardFrontWheelTorque * Upgrade4Level;
        vehicleData.FrontDampingRatio += up1.FrontDampingRatio * Upgrade1Level + up2.FrontDampingRatio * Upgrade2Level + up3.FrontDampingRatio * Upgrade3Level + up4.FrontDampingRatio * Upgrade4Level;
        vehicleData.FrontWheelBounciness += up1.FrontWheelBounciness * Upgrade1Level + up2.FrontWheelBounciness * Upgrade2Level + up3.FrontWheelBounciness * Upgrade3Level + up4.FrontWheelBounciness * Upgrade4Level;
        vehicleData.FrontWheelFriction += up1.FrontWheelFriction * Upgrade1Level + up2.FrontWheelFriction * Upgrade2Level + up3.FrontWheelFriction * Upgrade3Level + up4.FrontWheelFriction * Upgrade4Level;
        vehicleData.FrontWheelMass += up1.FrontWheelMass * Upgrade1Level + up2.FrontWheelMass * Upgrade2Level + up3.FrontWheelMass * Upgrade3Level + up4.FrontWheelMass * Upgrade4Level;
        vehicleData.FrontWheelSuspension += up1.FrontWheelSuspension * Upgrade1Level +up2.FrontWheelSuspension * Upgrade2Level + up3.FrontWheelSuspension * Upgrade3Level + up4.FrontWheelSuspension * Upgrade4Level;
        vehicleData.LandFriction += up1.LandFriction * Upgrade1Level + up2.LandFriction * Upgrade2Level + up3.LandFriction * Upgrade3Level + up4.LandFriction * Upgrade4Level;
        vehicleData.OilTank += up1.OilTank * Upgrade1Level + up2.OilTank * Upgrade2Level + up3.OilTank * Upgrade3Level + up4.OilTank * Upgrade4Level;
        vehicleData.AngularDrag += up1.AngularDrag * Upgrade1Level + up2.AngularDrag * Upgrade2Level + up3.AngularDrag * Upgrade3Level + up4.AngularDrag * Upgrade4Level;
        vehicleData.RotateTorque += up1.RotateTorque * Upgrade1Level + up2.RotateTorque * Upgrade2Level + up3.RotateTorque * Upgrade3Level + up4.RotateTorque * Upgrade4Level;
        vehicleData.DownForce += up1.DownForce * Upgrade1Level + up2.DownForce* Upgrade2Level + up3.DownForce * Upgrade3Level + up4.DownForce * Upgrade4Level;
        vehicleData.ForwardPower += up1.ForwardPower * Upgrade1Level + up2.ForwardPower * Upgrade2Level + up3.ForwardPower * Upgrade3Level + up4.ForwardPower * Upgrade4Level;
        vehicleData.backPower += up1.backPower * Upgrade1Level + up2.backPower * Upgrade2Level + up3.backPower * Upgrade3Level + up4.backPower * Upgrade4Level;
        vehicleData.widdershins += up1.widdershins * Upgrade1Level + up2.widdershins * Upgrade2Level + up3.widdershins * Upgrade3Level + up4.widdershins * Upgrade4Level;
        // Fuel starts full at 1 before the physics values are applied.
        Global.Oil = 1;
        LoadData();
    }

    void LoadData()
    {
        //车辆自身悬挂刚度
        JointSuspension2D FWSus = frontWheel.suspension;
        // JointSuspension2D is a struct, so the copy is edited and then assigned back; editing the
        // copy alone would leave the joint unchanged.
        FWSus.frequency = vehicleData.FrontWheelSuspension;
        FWSus.dampingRatio = vehicleData.FrontDampingRatio;
        frontWheel.suspension = FWSus;
        JointSuspension2D BWSus = backWheel.suspension;
        BWSus.frequency = vehicleData.BackWheelSuspension;
        BWSus.dampingRatio = vehicleData.BackDampingRatio;
        backWheel.suspension = BWSus;
        GetComponent<Rigidbody2D>().mass = vehicleData.BodyMass;
        // The offset is added to the current centre of mass rather than replacing it.
        GetComponent<Rigidbody2D>().centerOfMass += vehicleData.CenterOfMasOffset;
        GetComponent<Rigidbody2D>().angularDrag = vehicleData.AngularDrag;
        frontWheel.connectedBody.mass = vehicleData.FrontWheelMass;
        backWheel.connectedBody.mass = vehicleData.BackWheelMass;
        // Each wheel gets its own new material so front and back friction and bounciness can
        // differ.
        PhysicsMaterial2D frontMaterial = new PhysicsMaterial2D();
        frontMaterial.friction = vehicleData.FrontWheelFriction;
        frontMaterial.bounciness = vehicleData.FrontWheelBounciness;
        frontWheel.connectedBody.GetComponent<CircleCollider2D>().sharedMaterial = frontMaterial;
        PhysicsMaterial2D backMaterial = new PhysicsMaterial2D();
        backMaterial.friction = vehicleData.BackWheelFriction;
        backMaterial.bounciness = vehicleData.BackWheelBounciness;
        backWheel.connectedBody.GetComponent<CircleCollider2D>().sharedMaterial = backMaterial;
        // LandMaterial is a shared asset, so this friction applies to every collider that uses it.
        LandMaterial.friction = vehicleData.LandFriction;
    }

    private void Update()
    {
        // Downforce follows the car's local down: at 0° the vector is (0, -DownForce), at 90° it
        // is (DownForce, 0).
        Vector2 downForce = new Vector2((float)Math.Sin(Mathf.Deg2Rad * transform.eulerAngles.z) * vehicleData.DownForce, -(float)Math.Cos(Mathf.Deg2Rad * transform.eulerAngles.z) * vehicleData.DownForce);
        // Each force is scaled by this frame's share of a physics step, so the push per second does
        // not depend on the frame rate.
        GetComponent<Rigidbody2D>().AddForce(downForce * (Time.deltaTime / Time.fixedDeltaTime));
        // Forward force runs along transform.right, (cos θ, sin θ) times ForwardPower.
        Vector2 forwardForce = new Vector2((float)Math.Cos(Mathf.Deg2Rad * transform.eulerAngles.z) * vehicleData.ForwardPower, (float)Math.Sin(Mathf.Deg2Rad * transform.eulerAngles.z) * vehicleData.ForwardPower);
        GetComponent<Rigidbody2D>().AddForce(forwardForce * (Time.deltaTime / Time.fixedDeltaTime));
        // At 0° this force is (0, backPower), pointing straight up in world space.
        Vector2 backForce = new Vector2( (float)Math.Sin(Mathf.Deg2Rad * transform.eulerAngles.z) * vehicleData.backPower,(float)Math.Cos(Mathf.Deg2Rad * transform.eulerAngles.z) * vehicleData.backPower);
        GetComponent<Rigidbody2D>().AddForce(backForce * (Time.deltaTime / Time.fixedDeltaTime));
        // In the "UI" scene the forces above still act, but distance, fuel and falling are not
        // tracked.
        if (Application.loadedLevelName == "UI") return;
        // Distance is the best x progress times 0.7 and only grows; being 100 units right of the
        // start gives 70.
        if (Global.Meters < (transform.position.x - startX)*0.7f)
        {
            Global.Meters = (transform.position.x - startX) * 0.7f;
        }
        if (Global.Oil > 0)
        {
            // Fuel drops 0.03 per second scaled by 1 - OilTank: a full tank lasts about 33 s with
            // OilTank 0 and about 67 s with OilTank 0.5.
            Global.Oil -= Time.deltaTime * 0.03f*(1-vehicleData.OilTank);
            // Nested under Oil > 0, so the out-of-fuel end runs once, on the frame the tank
            // crosses zero.
            if (Global.Oil <= 0)
            {
                Camera.main.transform.GetComponentInChildren<TakePhoto>().CarPhoto();
                Global.GameOver();
                Global.DieNum = 2;
            }
        }
        // Falling below y = -60 ends the run once, with death reason 1.
        if (this.transform.position.y < -60 && this.GameOverState == 0)
        {
            GameOverState = 1;
            Camera.main.transform.GetComponentInChildren<TakePhoto>().CarPhoto();
            Global.GameOver();
            Global.DieNum = 1;
        }
    }

    void ProcessControl()
    {
        #region Check the status of the car
        // Status None means no input: motors off so the wheels roll freely, and both sounds stop.
        if (Global.CarStatus == CarStatusEnum.None)
        {
            frontWheel.useMotor = false;
            backWheel.useMotor = false;
            AccelerationSound.Stop();
            SkidSound.Stop();
        }

        else if (Global.CarStatus == CarStatusEnum.Speedup)
        {
            // Accelerating adds RotateTorque minus widdershins as body torque; positive torque
            // turns counter-clockwise in Unity 2D.
            rigid.AddTorque(vehicleData.RotateTorque - vehicleData.widdershins);
            // Gas drives the wheels only while x velocity is above -0.5; rolling back faster than
            // that brakes first.
            if (rigid.velocity.x >-0.5)
            {
                Forward();
            }
            else
            {
                Brake();
            }

        } 
        else
        {
            // Any status other than None or Speedup acts as reverse: opposite torque, wheels
            // driven back only while x velocity is below 0.3, otherwise braked.
            rigid.AddTorque(-vehicleData.RotateTorque);
            if (rigid.velocity.x <0.3)
            {
                Backward();
            }
            else
            {
                Brake();
            }
            
        }
        #endregion
    }

    void FixedUpdate()
    {
        if (Application.loadedLevelName == "UI") return;
        ProcessControl();
        if (CarFly)
        {
            AngleNowAndOld++;
            FlyTime++;       
            // Bonuses: step 30 gives 25 points and one air-time count, 60 gives 100, 90 gives 200,
            // and each multiple of 120 (120, 240, ...) gives 500. Only the first tier adds to
            // MoneyAll.
            if (FlyTime ==30 )
            {
                AddFlyCoin = 1;
                Global.Score += 25;
                MoneyAll++;
                // SoundPlay 0 stops and 1 plays the camera's coinSound child; other values leave
                // it alone.
                if (Global.myUserData.SoundPlay == 0)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
                }
                if (Global.myUserData.SoundPlay == 1)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
                }
            }
            else if (FlyTime ==60)
            {
                AddFlyCoin = 2;
                Global.Score += 100;
                if (Global.myUserData.SoundPlay == 0)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
                }
                if (Global.myUserData.SoundPlay == 1)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
                }
            }
            else if (FlyTime ==90)
            {
                AddFlyCoin = 3;
                Global.Score += 200;
                if (Global.myUserData.SoundPlay == 1)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
                }
                if (Global.myUserData.SoundPlay == 0)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
                }
            }
            else if (FlyTime % 120 == 0)
            {
                AddFlyCoin = 4;
                Global.Score += 500;
                if (Global.myUserData.SoundPlay == 0)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
                }
                if (Global.myUserData.SoundPlay == 1)
                {
                    Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
                }

            }
        }
        else
        {
            AddFlyCoin = 0;
        }
        // After CarDeath is raised the outcome waits until TimeV1D passes 10, the eleventh step.
        if (CarDeath)
        {
            TimeV1D++;
            if (TimeV1D > 10)
            {
                Camera.main.transform.GetComponentInChildren<TakePhoto>().CarPhoto();
                // Clearing CarDeath here makes the outcome run once per death.
                CarDeath = false;
                Global.DieNum = 3;
                // The first such death revives the car when the device reports a network
                // connection; Relive sets Ifrelive to 2, so a later death goes straight to
                // GameOver, which sets it back to 1.
                if (Ifrelive == 1)
                {
                    if (AndroidSDK.Instance.IsNetworking())
                        Relive();
                    else
                        GameOver();
                }
                else
                {
                    GameOver();
                }
            }
        }
    }

    void GameOver()
    {
        Global.GameOver();
        Ifrelive = 1;
        
    }
    void Relive()
    {
        Ifrelive = 2;
        Global.GameResurgence(gameObject);
    }
    /// <summary>
    /// A wheel whose Backward speed is 0 has its motor off and rolls freely.
    /// </summary>
    void Backward()
    {
        signal = 1;
        // JointMotor2D is a struct, so assignment copies it; refilling the same local for the back
        // wheel leaves the front motor as set.
        JointMotor2D motor;
        motor = new JointMotor2D();
        frontWheel.useMotor = vehicleData.BackwardFrontWheelSpeed != 0;

        motor.motorSpeed = vehicleData.BackwardFrontWheelSpeed;
        motor.maxMotorTorque = vehicleData.BackwardFrontWheelTorque;
        frontWheel.motor = motor;
        backWheel.useMotor = vehicleData.BackwardBackWheelSpeed != 0;

        motor.motorSpeed = vehicleData.BackwardBackWheelSpeed;
        motor.maxMotorTorque = vehicleData.BackwardBackWheelTorque;
        backWheel.motor = motor;
    }

    /// <summary>
    /// Locks both motors at speed 0, holding the wheels with up to the Break torques.
    /// </summary>
    void Brake()
    {
        JointMotor2D motor;
        motor = new JointMotor2D();
        frontWheel.useMotor = true;

        motor.motorSpeed = 0;
        motor.maxMotorTorque = vehicleData.BreakFrontWheelTorque;
        frontWheel.motor = motor;
        backWheel.useMotor = true;

        motor.motorSpeed = 0;
        motor.maxMotorTorque = vehicleData.BreakBackWheelTorque;
        backWheel.motor = motor;

        // Skid plays only on the first braking step after Forward or Backward set signal to 1;
        // signal then falls to 0 and below, so later steps do not restart it.
        if(Global.myUserData.SoundPlay > 0 && !SkidSound.isPlaying && signal > 0)
        {
            SkidSound.Play();
        }
        AccelerationSound.Stop();
        signal--;
    }

    /// <summary>
    /// Mirrors Backward with the Forward values and swaps the skid sound for the acceleration
    /// sound.
    /// </summary>
    void Forward()
    {
        signal = 1;
        JointMotor2D motor;
        motor = new JointMotor2D();
        frontWheel.useMotor = vehicleData.ForwardFrontWheelSpeed != 0;

        motor.motorSpeed = vehicleData.ForwardFrontWheelSpeed;
        motor.maxMotorTorque = vehicleData.ForwardFrontWheelTorque;
        frontWheel.motor = motor;
        backWheel.useMotor = vehicleData.ForwardBackWheelSpeed != 0;

        motor.motorSpeed = vehicleData.ForwardBackWheelSpeed;
        motor.maxMotorTorque = vehicleData.ForwardBackWheelTorque;
        backWheel.motor = motor;

        SkidSound.Stop();
        if(Global.myUserData.SoundPlay > 0 && !AccelerationSound.isPlaying)
        {
            AccelerationSound.Play();
        }
    }
    void OnBecameVisible()
    {
        
    }
    /// <summary>
    /// Ground is recognised only by collider name; entering a listed piece marks the car as landed
    /// and clears its air time.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Map0" || other.name == "Map1" || other.name == "Map2" || other.name == "Map3" || other.name == "BridgePart(Clone)" || other.name == "IceRoad" || other.name == "Map4" )
        {
            CarFlyTime++;
            CarFly = false;
            FlyTime = 0;
            Angle = 0;
        }
    }
    /// <summary>
    /// Re-applied on every step while touching ground, so a car that leaves one piece while still
    /// inside another is set back to grounded here.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "Map0" || other.name == "Map1" || other.name == "Map2" || other.name == "Map3" || other.name == "BridgePart(Clone)" || other.name == "IceRoad" || other.name == "Map4")
        {
            CarFly = false;
            FlyTime = 0;
            Angle = 0;
        }
       
    }
    /// <summary>
    /// Leaving a ground piece marks the car airborne and starts FlyTime from 0.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "Map0" || other.name == "Map1" || other.name == "Map2" || other.name == "Map3" || other.name == "BridgePart(Clone)" || other.name == "IceRoad" || other.name == "Map4")
        {
            CarFly = true;
            FlyTime = 0;
            CarFlyTime = 0;
        }
        // When the car has a child named "diepoint", every trigger exit also restarts the death
        // countdown by zeroing TimeV1D.
        foreach (Transform child in transform)
        {
            if (child.name == "diepoint")
            {
                CarFlyTime = 0;
                TimeV1D = 0;
            }
        }
    }
}
