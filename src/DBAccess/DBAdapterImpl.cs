using System;
using System.Collections.Generic;
using ADODB;
using Device;
using Model.DB;
using Assistant;
using Bll.ProjectCfg;
using Model.DB.ProjectCfg;
using Model.Meter;
using Model.DB.MeterCfg;
using Bll.MeterCfg;

namespace DBAccess
{
    class DBAdapterImpl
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

        /// <summary>
        /// 根据通讯设备参数创建仪表信息
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="deviceClass"></param>
        /// <param name="id"></param>
        /// <param name="addr"></param>
        /// <param name="dtuid"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public ViewModMeterInfo AddNewCommDeviceInfo(string owner, string deviceClass, string id,
            int addr, string dtuid, int state)          // 添加了owner参数
        {
            // Only id, device class and state are used. owner, addr and dtuid are accepted but not
            // stored, and a non-numeric or out-of-range id throws from Convert.ToInt16.
            ViewModMeterInfo info = new ViewModMeterInfo();
            info.Id = Convert.ToInt16(id);
            info.MeterName = deviceClass;
            info.MeterState = Convert.ToInt16(state);

            return info;

        }

        /// <summary>
        /// 添加新的仪表对象
        /// </summary>
        /// <param name="meterList"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public Meter AddNewControler(List<Meter> meterList, Model.Meter.DeviceInfo info)
        {
            // The factory builds the device from info; the list passed in is changed in place, and
            // the same new device is returned for further setup.
            Meter newDevice = DeviceFactory.CreateControler(info);
            meterList.Add(newDevice);
            return newDevice;
        }

    }

}
