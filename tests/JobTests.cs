// The side-job tab: filling a job's rooms with mushroom cards, starting, stopping and collecting.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Drive
{
    // Part1 open (stage 1-16 cleared) on a game that owns the Pipe (its designated mushroom) and Wind.
    static cManagerMainScene Open(params string[] more)
    {
        return FarmTests.At(new[] { "1_16", "StageClear", "GaugeKeyPipe", "0", "GaugeKeyWind", "0" }.Concat(more).ToArray());
    }

    static cMushRoom Card(_eMushRoomNUMBER number)
    {
        // Indexes the hub's card list by the enum's numeric value.
        return cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)number];
    }

    static void Fill(_eMushRoomNUMBER number)
    {
        Do("click cJobRoom#0");
        // The deck popup lists the owned cards as Pipe then Wind, as the first test checks, so
        // entry 0 is Pipe and any other number picks entry 1, which is Wind.
        Do("click cJobDeck#" + (number == _eMushRoomNUMBER.Pipe ? 0 : 1));
    }

    [Fact]
    public void A_cleared_stage_opens_its_job_whose_room_takes_an_idle_card_and_gives_it_back()
    {
        cManagerMainScene main = Open();
        cJob job = main._jobManager._listjob[0];
        // Only stage 1-16 is cleared, so the first job is open while the second still shows its
        // closed border.
        Assert.False(job._BorderClose.activeSelf);
        Assert.True(main._jobManager._listjob[1]._BorderClose.activeSelf);

        Do("click cJobRoom#0");
        Assert.Equal("PopupJobCardDeck(Clone)", FarmTests.Top());
        Assert.Equal(new[] { _eMushRoomNUMBER.Pipe, _eMushRoomNUMBER.Wind }, Engine.Objects.SelectMany(o => Engine.ComponentsOf(o)).OfType<cJobDeck>().Select(d => d._mushroom._number));
        Do("click cJobDeck#0");
        Assert.Null(FarmTests.Top());
        Assert.Equal(_eMushRoomNUMBER.Pipe, job._listRoom[0]._GetRoom()._number);
        Assert.Equal(_MushRoomBelong.JobWaiting, Card(_eMushRoomNUMBER.Pipe)._belong);
        // The raise is on because Pipe is this job's designated mushroom; the stopping test shows
        // that Wind in the same room leaves it off.
        Assert.True(job._isupgread);
        Assert.True(job._startButton.activeSelf);

        // Clicking a filled room empties it and returns the card to the deck, which also drops the
        // raise and hides the start button.
        Do("click cJobRoom#0");
        Assert.True(job._listRoom[0]._GetRoomEmptyCheck());
        Assert.Equal(_MushRoomBelong.CardDeck, Card(_eMushRoomNUMBER.Pipe)._belong);
        Assert.False(job._isupgread || job._startButton.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Starting_saves_the_end_time_and_rooms_and_the_job_carries_on_after_a_restart_in_another_region()
    {
        CultureInfo region = CultureInfo.CurrentCulture;
        try
        {
            Open();
            // The job is started under Korean culture and read back under US culture after the
            // restart, so the saved end time has to round-trip between regions; the check parses
            // it with the invariant culture.
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            Fill(_eMushRoomNUMBER.Pipe);
            Do("tap cJob#0._StartWork");
            // The end time lies about six hours ahead (21600 seconds); the window of a few seconds
            // allows for time passing between saving and reading.
            Assert.InRange((Convert.ToDateTime(Pref("JobPart1_Time"), CultureInfo.InvariantCulture) - DateTime.Now).TotalSeconds, 21590, 21601);
            // Room 0 saves the card's number, the same "1" the collecting test presets for Pipe.
            Assert.Equal("1", Pref("Part1JobRoom0"));
            Assert.Equal(_MushRoomBelong.JobWorking, Card(_eMushRoomNUMBER.Pipe)._belong);

            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Restart();
            ToHub();
            cJob job = cManagerMainScene._GetInst()._jobManager._listjob[0];
            Assert.True(job._stopButton.activeSelf);
            Assert.Equal(_eMushRoomNUMBER.Pipe, job._listRoom[0]._GetRoom()._number);
            Assert.Equal(_MushRoomBelong.JobWorking, Card(_eMushRoomNUMBER.Pipe)._belong);
            // A few seconds into a six-hour job the countdown starts with 5, the localized hour
            // word and 59; the hour word comes from the language manager, so the check holds in
            // any language.
            Assert.StartsWith("5" + LanguageManager.GetInstance().GetWord("#Hour") + "59", job._LabelTime.text);
            Assert.Empty(Engine.Errors);
        }
        finally { CultureInfo.CurrentCulture = region; }
    }

    [Fact]
    public void Stopping_asks_first_then_clears_the_time_returns_the_cards_and_pays_nothing()
    {
        cJob job = Open()._jobManager._listjob[0];
        Fill(_eMushRoomNUMBER.Pipe);
        Do("tap cJob#0._StartWork");
        Do("tap cJob#0._StopWork");
        Assert.Equal("PopupJobStop(Clone)", FarmTests.Top());
        // Closing the confirmation keeps the job running, because the saved end time is still
        // there.
        Do("tap cPopupFarmWorkStop._Close");
        Assert.NotEqual("", Pref("JobPart1_Time"));
        Assert.Null(FarmTests.Top());

        Do("tap cJob#0._StopWork");
        Do("tap cPopupFarmWorkStop._Stop");
        // Confirming clears the saved time, returns the card to the deck and swaps the stop button
        // for the idle one.
        Assert.Equal("", Pref("JobPart1_Time"));
        Assert.Equal(_MushRoomBelong.CardDeck, Card(_eMushRoomNUMBER.Pipe)._belong);
        Assert.True(job._idleButton.activeSelf && !job._stopButton.activeSelf);
        // Gold stays at the 1000 the game starts with here, so stopping early pays nothing.
        Assert.Equal(1000, FarmTests.N("GoldKey"));

        // The designated mushroom's raise goes with it: another card earns the plain pay.
        Fill(_eMushRoomNUMBER.Wind);
        Assert.False(job._isupgread);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A_finished_job_shows_its_marker_and_collecting_pays_coins_force_and_a_seed()
    {
        // The preset end time is a minute in the past, so the job opens already finished with Pipe
        // in room 0; the time is written with the invariant culture, the same way it is read back.
        cManagerMainScene main = Open("JobPart1_Time", DateTime.Now.AddMinutes(-1).ToString(CultureInfo.InvariantCulture), "Part1JobRoom0", "1");
        cJob job = main._jobManager._listjob[0];
        Assert.True(job._ObjectCompletion.activeSelf);
        Assert.True(main._IsExclamation(_eScenePlace.Job));
        // A second Job marker next to it: collecting removes every one.
        main._AddExclamation(new cManagerMainScene.cExclamation { _place = _eScenePlace.Job });

        Do("tap cJob#0._ImmedateCommit");
        Assert.Equal("PopupJobCompletion(Clone)", FarmTests.Top());
        // 3400 is the starting 1000 plus the 2400 that the completion popup shows as pay.
        Assert.Equal(3400, FarmTests.N("GoldKey"));
        // Force is random in the range 2 to 3, and exactly one seed is given, either low or middle
        // class.
        Assert.InRange(FarmTests.N("Forcekey"), 2, 3);
        Assert.Equal(1, FarmTests.N("KindLowClass") + FarmTests.N("KindMiddleClass"));
        Assert.Equal("1", Pref("Ach_iCount"));
        // Collecting clears the saved time, which lets the job be filled and started again.
        Assert.Equal("", Pref("JobPart1_Time"));
        Assert.False(job._ObjectCompletion.activeSelf);
        Assert.False(main._IsExclamation(_eScenePlace.Job));
        Assert.Equal("2400", Label("_LabelPay"));
        Assert.Empty(Engine.Errors);
    }
}
