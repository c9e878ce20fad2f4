/*
 * Lists the car upgrade parts and a car motion status. Each LevelupPart member carries a
 * Description and a Title text, and each Title uses <size> and <color> rich-text tags, some also
 * <br>. NULL, value 0, is marked Hide.
 */
using SampleClassLibrary;
using System;
using System.ComponentModel;
using UnityEngine;

/// <summary>
/// 升级部位
/// </summary>
public enum LevelupPart
{
    //默认
    [Description("请选择相应的升级部位，并点击左上角前往汽修")]
    [Title("请选择相应的升级部位，<br>并点击左上角前往汽修")]
    [Hide]
    NULL=0,
    [Description("发动机")]
    [Title("引擎<size=.35><color=#cccc90>(引擎)<color=white></size>")]
    Engine=1,
    [Description("悬挂")]
    [Title("悬挂/防滚杆<br><size=.35><color=#cccc90>(悬挂/防滚杆)<color=white></size>")]
    Suspension=2,
    
    /// <summary>
    /// 轮胎
    /// </summary>
    
    [Description("轮胎")]
    [Title("轮胎<size=.35><color=#cccc90>(轮胎)<color=white></size>")]
    Tire =3,
    [Description("四驱")]
    [Title("驱动<size=.35><color=#cccc90>(驱动)<color=white></size>")]
    _4wd = 4,
    [Description("防翻轧杆")]
    [Title("车辆稳定性<br><size=.35><color=#cccc90>(车辆稳定性)<color=white></size>")]
    flip = 5,
    [Description("轻量化")]
    [Title("车辆减重<br><size=.35><color=#cccc90>(车辆减重)<color=white></size>")]
    MassReduction=6,
    [Description("最大燃料量")]
    [Title("燃料箱容量<br><size=.35><color=#cccc90>(燃料箱容量)<color=white></size>")]
    Fuel = 7,
}
[Serializable]
public enum CarStatusEnum
{
    /// <summary>
    /// Implicit values are None 0, Speedup 1 and Brake 2, so an unset field of this type reads as
    /// None.
    /// </summary>
    None,
    Speedup,
    Brake
}
