// Scene 2, the hub: cManagerMainScene with its tabs and each tab's manager (see Scenes.cs).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    // The farm, side-job and shop tabs are wired in HubTabs.cs.
    static partial void HubFarm(cFarmManager farm);
    static partial void HubJobs(cJobManager jobs);
    static partial void HubShop(cShopManager shop);

    static partial void Hub()
    {
        cManagerMainScene main = Add<cManagerMainScene>("cManagerMainScene");
        main._farmManager = Add<cFarmManager>("cFarmManager", main.transform);
        main._jobManager = Add<cJobManager>("cJobManager", main.transform);
        main._shopManager = Add<cShopManager>("cShopManager", main.transform);
        HubFarm(main._farmManager);
        HubJobs(main._jobManager);
        HubShop(main._shopManager);
    }
}
