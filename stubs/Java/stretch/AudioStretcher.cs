// Java side of com.telvavo.transcoder.stretch.AudioStretcher: fills the output with the input's interleaved
// samples stretched to the output's length. A caller implements it.
using Java.Nio;

namespace com.telvavo.transcoder.stretch;

public interface AudioStretcher
{
	void stretch (ShortBuffer input, ShortBuffer output, int channels);
}
