/*
 * Hook an atlas uses to load page textures and release them.
 */
namespace Spine {
	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (System.Object texture);
	}
}
