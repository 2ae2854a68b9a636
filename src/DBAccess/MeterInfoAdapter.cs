using System.Collections.Generic;
using Device;

namespace DBAccess
{
    /******
     * 适配器方法：
     * 适配器有类适配器和对象适配器两种不同的形式。
     * （1）类的适配器模式
     * 根据适配器类与适配者类的关系不同，对象适配器模式可有两种不同的方式，
     * 在第一种方式中，适配器类继承自适配者类，同时又实现了目标接口；
     * 在第二种方式中，适配器类继承自适配者类，同时又实现了目标接口 。
     * （2）对象适配器模式
     * 与类的适配器模式不同，对象的适配器模式不是使用继承关系连接到Adaptee类，而是使用委派关系连接到Adaptee类。　　
     * 适配器类是两个类的双向连接器。适配器继承目标（Target）类来符合client端的期待，
     * 而适配器类将这种期待传递给适配对象（Adaptee）类。
     ******/
    public class MeterInfoAdapter
    {
        /// <summary>
        /// 添加新的仪表对象
        /// </summary>
        /// <param name="meterList"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public Meter AddNewControler(List<Meter> meterList, Model.Meter.DeviceInfo info)
        {
            // Creates the device through the factory and adds it to the caller's list, which is
            // changed in place. The same object is returned.
            Meter newDevice = DeviceFactory.CreateControler(info);
            meterList.Add(newDevice);
            return newDevice;
        }
    }
}
