// Scripts of the dog page (dog.htm).

// Brings the dog whose id is given into view; the page calls it when a link names one of the
// dogs further down the page.
function scrollUsingJs(anchor) {
    var element = document.getElementById(anchor);
    if (element) {
        element.scrollIntoView();
    }
}

// Shows picture number index of the pictures of dog "name" (the element "scroll" + name) and
// hides the others; the numbered links under the dog's pictures call it.
function slideshow(name, index) {
    var images = document.getElementById('scroll' + name).getElementsByTagName('img');
    for (var i = 0; i < images.length; i++) {
        images[i].style.display = (i == index) ? '' : 'none';
    }
}
