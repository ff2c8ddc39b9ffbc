/*
 * Checks that a Player never opened reports that it is not playing, and that Play throws an
 * Exception saying the player is closed.
 */
using System;
using RALLARIO.Winform.Sound;
using Xunit;

namespace Enterprise.Tests.WinformSoundTests
{
    public class PlayerTests
    {
        [Fact]
        public void PlayerNotOpenedRefusesToPlay()
        {
            var player = new Player();
            Assert.False(player.IsPlaying());
            Assert.Equal("Player is closed.", Assert.Throws<Exception>(() => player.Play(false)).Message);
        }
    }
}
